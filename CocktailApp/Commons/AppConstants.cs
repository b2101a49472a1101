/*
 * Holds application-wide constants. These are the application identifier, excluded article
 * statuses, transfer purge and image settings, two notification identifiers, hashtag delimiter
 * characters, and lookup tables from file extension to MIME type for images and documents.
 */
using System.Collections.Generic;

namespace CocktailApp.Commons
{
    public static class AppConstants
    {
        public const string ApplicationId = "COCKTAILAPP";

        // statuts d'article jamais montrés ("S" : supprimé ; le statut "T" est traité à part par le catalogue)
        public static readonly string[] StatutsArticleExclus = { "S" };

        public const int TransfertsEpurationJours = 15;

        public const int TransfertsNombreImages = 20;

        public const int NOTIFICATION_COMMANDE_EN_COURS_DE_TRANSFERT = 1;

        public const int NOTIFICATION_COMMANDE_NON_TRANSFEREE = 2;

        /// <summary>
        /// Each of the four characters delimits hashtags, so a leading '#', a comma, a semicolon or
        /// a space all end a tag.
        /// </summary>
        public static readonly char[] HashtagSeparator = { '#', ',', ';', ' ' };

        /// <summary>
        /// Keys are lowercase extensions without a dot. The dictionary uses the default
        /// case-sensitive comparer, so a lookup with "JPG" or ".jpg" finds nothing.
        /// </summary>
        public static readonly Dictionary<string, string> ImageMimeTypes = new Dictionary<string, string>
        {
            { "jpg", "image/jpeg" }, { "jpeg", "image/jpeg" }, { "png", "image/png" }, { "gif", "image/gif" }, { "bmp", "image/bmp" }, { "svg", "image/svg+xml" }
        };

        public static readonly Dictionary<string, string> DocumentMimeTypes = new Dictionary<string, string>
        {
            { "pdf", "application/pdf" }
        };
    }
}
