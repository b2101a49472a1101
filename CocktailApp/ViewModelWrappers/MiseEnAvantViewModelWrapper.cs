using CocktailApp.Model.Interfaces;

namespace CocktailApp.ViewModelWrappers
{
    // Une mise en avant : les mêmes données et la même image (WEBMEA, ordre 1) qu'une annonce.
    public class MiseEnAvantViewModelWrapper : AnnonceViewModelWrapper
    {
        /// <summary>
        /// All copying happens in the base class; this type only marks the item as a mise en avant.
        /// </summary>
        public MiseEnAvantViewModelWrapper(IMiseEnAvant miseEnAvant) : base(miseEnAvant)
        {
        }
    }
}
