/*
 * Resizes an array through its ref parameter to exactly length elements, copying as many leading
 * elements as fit; any added slots stay default(T).
 */
using System;

namespace Solletia.Basic.CodeDom
{
    public static class Common
    {
        public static void ReDimPreserve<T>(ref T[] arr, int length)
        {
            var temp = new T[length];
            if (length > arr.Length)
            {
                Array.Copy(arr, 0, temp, 0, arr.Length);
                arr = temp;
                return;
            }

            Array.Copy(arr, 0, temp, 0, length);
            arr = temp;
        }
    }
}
