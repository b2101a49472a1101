/*
 * Lets XAML run an ICommand when any named event of a view fires. On attach, it finds the event by
 * name through reflection and subscribes its private OnEvent handler. That handler executes
 * Command with CommandParameter. The behavior mirrors the view's BindingContext so that its own
 * bindable properties resolve against the same view model as the view.
 */
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.Behaviors
{
    // Exécute Command quand l'événement EventName de la vue se produit.
    public class EventToCommandBehavior : Behavior<View>
    {
        /// <summary>
        /// EventName is read only once, in OnAttachedTo. Changing it after attachment does not move
        /// the subscription.
        /// </summary>
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior), null);

        public string EventName
        {
            get { return (string)this.GetValue(EventNameProperty); }
            set { this.SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // A behavior does not pick up the view's binding context by itself. It is therefore
            // copied now and copied again on each change, so the Command and CommandParameter
            // bindings resolve.
            this.BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += (sender, e) => this.BindingContext = bindable.BindingContext;

            // EventName must name a public event of the view's runtime type at attach time. In
            // XAML the property is set before the behavior is added to the view.
            EventInfo eventInfo = bindable.GetType().GetRuntimeEvent(this.EventName);
            // OnEvent takes (object, object), so CreateDelegate can bind it to any event whose
            // handler has the shape (object, SomeEventArgs), through parameter contravariance.
            MethodInfo handler = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(this.OnEvent));
            eventInfo.AddEventHandler(bindable, handler.CreateDelegate(eventInfo.EventHandlerType, this));
        }

        private void OnEvent(object sender, object eventArgs)
        {
            // A null command or one that refuses CanExecute is skipped without error. The event
            // arguments themselves are never passed; only CommandParameter is.
            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
                this.Command.Execute(this.CommandParameter);
        }
    }
}
