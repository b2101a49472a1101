using CocktailApp.Model.Interfaces;

namespace CocktailApp.Commons
{
    // Moteur de chiffrage : ici le contexte qu'il charge (paramètres, client, utilisateur) ;
    // le calcul des prix (CalculePrixArticle, ChiffreCommande) vient avec la tarification du panier.
    public class Chiffrage
    {
        public static Chiffrage Instance { get; } = new Chiffrage();

        public IParametre Parametre { get; private set; }

        public IClient Client { get; private set; }

        public IUtilisateur Utilisateur { get; private set; }

        public void LoadParametre(IParametre parametre, bool recharger)
        {
            this.Parametre = parametre;
        }

        public void LoadClient(IClient client, bool recharger)
        {
            this.Client = client;
        }

        public void LoadUtilisateur(IUtilisateur utilisateur, bool recharger)
        {
            this.Utilisateur = utilisateur;
        }
    }
}
