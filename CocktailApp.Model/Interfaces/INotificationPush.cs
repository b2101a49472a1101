using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "notification_push", Liste des notifications push reçues par l'application
    /// </summary>
    public interface INotificationPush
    {
		#region Columns Declaration
        /// <summary>
        /// "DateReceived"
        /// </summary>
        DateTime DateReceived { get; set; }
        /// <summary>
        /// "AppDeviceId"
        /// </summary>
        string AppDeviceId { get; set; }
        /// <summary>
        /// "CodeSociete"
        /// </summary>
        string CodeSociete { get; set; }
        /// <summary>
        /// "Title"
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// "Body"
        /// </summary>
        string Body { get; set; }
        /// <summary>
        /// "Sender"
        /// </summary>
        string Sender { get; set; }
        /// <summary>
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
		#endregion

    }
}
