/*
 * Holds a company's code and name, copied once from an ISociete; later changes to either raise no
 * notification.
 */
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;

namespace CocktailApp.ViewModelWrappers
{
    public class SocieteViewModelWrapper : BaseViewModel
    {
        public SocieteViewModelWrapper(ISociete societe)
        {
            Code = societe.Code;
            Nom = societe.Nom;
        }

        public int Code { get; set; }

        public string Nom { get; set; }
    }
}
