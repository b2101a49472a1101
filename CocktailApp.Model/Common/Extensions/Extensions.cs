/*
 * Small extension helpers for the model: stripping accents, clamping a double, and cutting a list
 * into fixed-size chunks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CocktailApp.Common.Extensions
{
    public static class Extensions
    {
        public static string RemoveDiacritics(this string value)
        {
            var result = new StringBuilder();
            // FormD splits "é" into "e" plus a combining mark; the mark is dropped, so "é" becomes
            // "e". Null gives "".
            foreach (var c in (value ?? string.Empty).Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    result.Append(c);
                }
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        public static double Clamp(this double value, double min, double max)
        {
            return Math.Clamp(value, min, max);
        }

        public static IEnumerable<T[]> Split<T>(this List<T> list, int size)
        {
            // Every chunk holds size items except possibly the last: 7 items with size 3 give
            // chunks of 3, 3 and 1.
            return list.Chunk(size);
        }
    }
}
