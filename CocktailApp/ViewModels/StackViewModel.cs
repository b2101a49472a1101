/*
 * Keeps one static stack of CustomContentView shared by every view model, along with a single
 * display callback set by InitialiserPile. Push and pop change the list under a lock on the list
 * itself. AfficherHautDePile then captures the top view and shows it on the main thread. On a pop,
 * the revealed view's view model receives GoingBackToViewEvent once that view is shown.
 */
using CocktailApp.Views;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class StackViewModel : BaseViewModel
    {
        private static readonly List<CustomContentView> _vues = new List<CustomContentView>();
        private static Action<CustomContentView> _afficherVue;

        public event EventHandler GoingBackToViewEvent;

        private string _ViewTitle;
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        // Vide la pile ; afficherVue montera la vue du haut de la pile sur le thread de l'interface.
        protected static void InitialiserPile(Action<CustomContentView> afficherVue)
        {
            lock (_vues)
            {
                _vues.Clear();
                _afficherVue = afficherVue;
            }
        }

        public static StackViewModel GetLast()
        {
            lock (_vues)
            {
                // Returns null on an empty stack, or when the top view's BindingContext is not a
                // StackViewModel.
                return _vues.Count == 0 ? null : _vues[_vues.Count - 1].BindingContext as StackViewModel;
            }
        }

        public void GoToSpecificView(CustomContentView view)
        {
            lock (_vues)
            {
                _vues.Add(view);
            }
            // A push has no follow-up action, so the pushed view model gets no event.
            AfficherHautDePile(null);
        }

        public bool BackView()
        {
            lock (_vues)
            {
                // The bottom view is never popped. With one view left, the method returns false
                // and shows nothing.
                if (_vues.Count < 2)
                    return false;
                _vues.RemoveAt(_vues.Count - 1);
            }
            // The event is raised after the revealed view has been handed to the display callback.
            // ProfilViewModel, for example, reloads its list at that point.
            AfficherHautDePile(vue => (vue.BindingContext as StackViewModel)?.GoingBackToViewEvent?.Invoke(vue.BindingContext, EventArgs.Empty));
            return true;
        }

        // La vue du haut de la pile au moment de l'appel : celle que ce retour ou cet ajout affiche.
        private static void AfficherHautDePile(Action<CustomContentView> ensuite)
        {
            CustomContentView vue;
            lock (_vues)
            {
                if (_vues.Count == 0)
                    return;
                vue = _vues[_vues.Count - 1];
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                // Until InitialiserPile has set the callback, nothing is displayed, but ensuite
                // still runs.
                _afficherVue?.Invoke(vue);
                ensuite?.Invoke(vue);
            });
        }
    }
}
