/*
 * Runtime language switching: LocalizationResourceManager is one shared instance whose indexer
 * looks keys up in AppResources under the current culture, and TranslateExtension binds XAML text
 * to that indexer. SetCulture changes the culture, stores its two-letter code in Preferences, and
 * raises a change for all properties so every bound translation re-reads its text. Language is a
 * plain record of a name, culture code and flag image.
 */
using IXVOTRO.Resources.Language;
using System;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Reflection;
using Xamarin.Forms;
using System.ComponentModel;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace IXVOTRO.Helpers.Language
{
    public class Language
    {
        const string CONST_ClassName = nameof(Language);

        public Language(string u_Name, string u_CI, ImageSource u_Flag)
        {
            try
            {
                Name = u_Name;
                CI = u_CI;
                Flag = u_Flag;
            }
            catch (Exception e)
            {
                Console.WriteLine($"{CONST_ClassName} - Constructor: {e.Message}.");
            }
        }

        public string Name { get; set; }
        public string CI { get; set; }
        public ImageSource Flag { get; set; }
    }

    public class LocalizationResourceManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Preferences key under which SetCulture stores the chosen two-letter language code.
        /// </summary>
        const string LanguageKey = "LanguageKey";

        /// <summary>
        /// Private so that Instance is the only object; every binding shares it and its
        /// PropertyChanged event.
        /// </summary>
        LocalizationResourceManager()
        {
        }

        /// <summary>
        /// Target of binding paths like "[key]"; a key absent from the resources gives null from
        /// GetString, while a thrown error is logged and shown as "Translate Error".
        /// </summary>
        public string this[string text]
        {
            get
            {
                try
                {
                    return AppResources.ResourceManager.GetString(text, AppResources.Culture);
                }
                catch (Exception e)
                {
                    Console.WriteLine("LocalizationResourceManager Error " + e.Message);
                    return "Translate Error";
                }
            }
        }

        /// <summary>
        /// The culture must be set on the thread and on AppResources before Invalidate, or
        /// refreshed bindings would still read the old language.
        /// </summary>
        public void SetCulture(CultureInfo language)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = language;
                AppResources.Culture = language;
                Preferences.Set(LanguageKey, language.TwoLetterISOLanguageName);
                Invalidate();
            }
            catch(Exception e)
            {
                Console.WriteLine("LocalizationResourceManager Error " + e.Message);
            }
        }

        /// <summary>
        /// Builds a new resource manager on each call and uses the resource culture set by
        /// SetCulture.
        /// </summary>
        public string GetValue(string text, string ResourceId)
        {
            try
            {
                // The resource base name comes from the caller, so any resource set in the
                // assembly containing TranslateExtension can be read, not only AppResources.
                var temp = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);
                return temp.GetString(text, CurrentCulture);
            }
            catch (Exception e)
            {
                Console.WriteLine("LocalizationResourceManager GetValue Error " + e.Message);
                return "Translate Error";
            }
        }

        public CultureInfo CurrentCulture => AppResources.Culture ?? System.Threading.Thread.CurrentThread.CurrentUICulture;

        public static LocalizationResourceManager Instance { get; } = new LocalizationResourceManager();
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A null property name signals that all properties changed, which makes bindings to the
        /// indexer re-query every key.
        /// </summary>
        public void Invalidate()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }
    }

    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }
        public string StringFormat {get; set;}

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            // One-way binding to the indexer on the shared manager; a Text of "Save" becomes path
            // "[Save]", and StringFormat is applied to the looked-up string.
            var binding = new Binding
            {
                Mode = BindingMode.OneWay,
                Path = $"[{Text}]",
                Source = LocalizationResourceManager.Instance,
                StringFormat = this.StringFormat
            };
            return binding;
        }
    }
}
