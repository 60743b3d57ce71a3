/*
 * Reads enum members through reflection. EnumGetItems walks the public fields of an enum type and
 * turns each member into a chosen form: its name, its boxed value, its FieldInfo, or its
 * Description or Category text. The other helpers map between member values and their
 * DescriptionAttribute text, and EnumHelper does the same for a single value as an extension
 * method. Nothing is cached or shared between calls, so each call reflects over the type again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Solletia.Basic.CodeDom
{
    public class Enum
    {
        public enum EnumItemTypes
        {
            EnumName = 1,
            EnumValue = 2,
            EnumIndex = 3,
            EnumObject = 4,
            AttributeDescription = 5,
            AttributeCategory = 6
        }
        /// <summary>
        /// Pairs a member's DescriptionAttribute text with its boxed enum value; GetEnumValues
        /// fills one per described member.
        /// </summary>
        public class EnnumValues
        {
            public string Description { get; set; }
            public object Value { get; set; }
        }

        #region Constructors
        public Enum()
        {
        }
        #endregion

        #region Functions
        /// <summary>
        /// T must match what the chosen projection yields: string for EnumName and the attribute
        /// texts, the enum type for EnumValue, and FieldInfo for EnumObject. A mismatched T makes
        /// the cast at the Add throw, and the catch then turns the whole result into null.
        /// </summary>
        public static List<T> EnumGetItems<T, Enm>(EnumItemTypes u_GetNameType, bool u_IgnoreEmptyName = true)
        {
            List<T> lc_GetValues = new List<T>();

            try
            {
                Type enumType = typeof(Enm);
                if (enumType == null)
                {
                    return null;
                }

                // On an enum, GetFields returns one static literal field per member plus the
                // hidden instance field that holds the underlying value. The IsSpecialName test
                // drops that hidden field, so only members are projected.
                FieldInfo[] fields = enumType.GetFields();
                for (int i = 0; i <= fields.Length - 1; i++)
                {
                    FieldInfo fi = fields[i];
                    if (!(fi.IsSpecialName))
                    {
                        object lc_GetValue = null;
                        switch (u_GetNameType)
                        {
                            case EnumItemTypes.AttributeDescription:
                                DescriptionAttribute[] objAttribute = fi.GetCustomAttributes(typeof(DescriptionAttribute), true) as DescriptionAttribute[];
                                if ((objAttribute != null) && (objAttribute.Length > 0))
                                {
                                    lc_GetValue = objAttribute[0].Description;
                                }
                                break;

                            case EnumItemTypes.AttributeCategory:
                                CategoryAttribute[] objAttribute2 = fi.GetCustomAttributes(typeof(CategoryAttribute), true) as CategoryAttribute[];
                                if ((objAttribute2 != null) && (objAttribute2.Length > 0))
                                {
                                    lc_GetValue = objAttribute2[0].Category;
                                }
                                break;

                            case EnumItemTypes.EnumName:
                                lc_GetValue = fi.Name;
                                break;

                            case EnumItemTypes.EnumObject:
                                lc_GetValue = fi;
                                break;

                            case EnumItemTypes.EnumValue:
                                // The argument is ignored for static fields. The result is the
                                // member boxed as the enum type, so T can be the enum itself.
                                lc_GetValue = fi.GetValue(enumType);
                                break;
                        }
                        // With the default u_IgnoreEmptyName, members lacking the requested
                        // attribute are skipped. With false they are added as null, which unboxing
                        // to a value-type T rejects, so the method then returns null through the
                        // catch.
                        if ((!u_IgnoreEmptyName) || (lc_GetValue != null))
                        {
                            lc_GetValues.Add((T)lc_GetValue);
                        }
                    }
                }

                // An empty list is reported as null. For example, asking for AttributeCategory on
                // an enum without any Category attributes gives null.
                if ((lc_GetValues != null) && (lc_GetValues.Count == 0))
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
            return lc_GetValues;
        }

        /// <summary>
        /// Only members carrying a DescriptionAttribute appear; the hidden value field never has
        /// one, so it needs no separate filter. The result is an empty list, not null, when nothing
        /// matches.
        /// </summary>
        public static List<EnnumValues> GetEnumValues(Type enumType)
        {
            List<EnnumValues> list = new List<EnnumValues>();
            foreach (var fieldInfo in enumType.GetFields())
            {
                var attribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
                if (attribute != null)
                {
                    list.Add(new EnnumValues { Description = attribute.Description, Value = fieldInfo.GetValue(enumType) });
                }
            }
            return list;
        }

        public static List<string> GetDescriptions(Type enumType)
        {
            List<string> list = new List<string>();
            foreach (var fieldInfo in enumType.GetFields())
            {
                var attribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
                if (attribute != null)
                {
                    list.Add(attribute.Description);
                }
            }
            return list;
        }

        /// <summary>
        /// IsLiteral skips the hidden instance field. When several members share the value, the
        /// first one with a description wins; string.Empty means no described member has that
        /// value.
        /// </summary>
        public static string GetDescription(Type enumType, int value)
        {
            foreach (var fieldInfo in enumType.GetFields())
            {
                if (fieldInfo.IsLiteral && Convert.ToInt32(fieldInfo.GetValue(null)) == value)
                {
                    var attribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
                    if (attribute != null)
                    {
                        return attribute.Description;
                    }
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// string.Compare is culture-sensitive and case-sensitive. The return type is object: a
        /// match comes back as the boxed enum value and no match as string.Empty, so callers must
        /// check the type before casting.
        /// </summary>
        public static object GetValueByDescription(Type enumType, string description)
        {
            foreach (var fieldInfo in enumType.GetFields())
            {
                var attribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
                if (attribute != null)
                {
                    if (string.Compare(attribute.Description, description) == 0)
                        return fieldInfo.GetValue(enumType);
                }
            }
            return string.Empty;
        }

        #endregion
    }

    public static class EnumHelper
    {
        /// <summary>
        /// Returns null when T is not an enum, when the member has no description, or when anything
        /// throws. A value that is not a single named member, such as (SomeEnum)99, formats as
        /// "99"; GetField then finds nothing, and the resulting exception also yields null.
        /// </summary>
        public static String GetDescription<T>(this T enumValue)
            where T : struct, IConvertible
        {
            try
            {
                if (!typeof(T).IsEnum)
                    return null;

                String desc = null;
                var fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
                var objArray = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (objArray.Length != 0)
                {
                    desc = ((DescriptionAttribute)objArray[0]).Description;
                }
                return desc;
            }
            catch (Exception) { return null; }
        }
    }

}
