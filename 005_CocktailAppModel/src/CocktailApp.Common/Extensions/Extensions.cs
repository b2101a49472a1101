using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CocktailApp.Common.Extensions
{
    public static class Extensions
    {
        public static string RemoveDiacritics(this string value)
        {
            var result = new StringBuilder();
            foreach (var c in (value ?? string.Empty).Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    result.Append(c);
                }
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        public static T Clamp<T>(this T value, T min, T max) where T : IComparable<T>
        {
            return value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;
        }

        public static IEnumerable<List<T>> Split<T>(this List<T> list, int size)
        {
            for (var i = 0; i < list.Count; i += size)
            {
                yield return list.GetRange(i, Math.Min(size, list.Count - i));
            }
        }
    }
}
