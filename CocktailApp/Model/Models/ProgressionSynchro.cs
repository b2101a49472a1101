/*
 * Holds the progress of one transfer type during synchronisation, as a percentage.
 */
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Models
{
    public class ProgressionSynchro
    {
        public TransfertTypeEnum Type { get; set; }

        public decimal Pourcentage { get; set; }
    }
}
