/*
 * A progress bar whose bindable Progress value is clamped to 0..1 and then shown through
 * ProgressTo. Each change stops any running animation, then either animates to the new value over
 * ProgressAnimationTime milliseconds with ProgressEasing, or jumps there at once when animation is
 * turned off.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Converters;
using System;
using System.Linq;
using Xamarin.Forms;


namespace CocktailApp.CustomControls
{
    public class AnimatedProgressBar : ProgressBar
    {
        /// <summary>
        /// The coerce step runs before the change handler, so the handler only sees values in 0..1;
        /// for example, 1.4 becomes 1 and -0.2 becomes 0.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
          BindableProperty.Create(propertyName: "Progress",
                returnType: typeof(double),
                declaringType: typeof(AnimatedProgressBar),
                coerceValue: (bo, v) => ((double)v).Clamp(0, 1),
                defaultValue: default(double),
                propertyChanged: (b, o, n) => ProgressPropertyChanged((AnimatedProgressBar)b, (double)o, (double)n),
                defaultBindingMode: BindingMode.TwoWay);

        public static BindableProperty ProgressAnimationProperty =
            BindableProperty.CreateAttached("ProgressAnimation", typeof(bool), typeof(AnimatedProgressBar), true, BindingMode.TwoWay);


        /// <summary>
        /// The duration is in milliseconds and defaults to 800. A negative value is treated as 0
        /// when the bar animates.
        /// </summary>
        public static BindableProperty ProgressAnimationTimeProperty =
            BindableProperty.CreateAttached("ProgressAnimationTime", typeof(int), typeof(AnimatedProgressBar), 800, BindingMode.TwoWay);

        public static BindableProperty ProgressEasingProperty =
            BindableProperty.CreateAttached("ProgressEasing", typeof(Easing), typeof(AnimatedProgressBar), Easing.SinIn, BindingMode.TwoWay);


        public bool ProgressAnimation
        {
            get { return (bool)GetValue(ProgressAnimationProperty); }
            set { SetValue(ProgressAnimationProperty, value); }
        }

        public int ProgressAnimationTime
        {
            get { return (int)GetValue(ProgressAnimationTimeProperty); }
            set { SetValue(ProgressAnimationTimeProperty, value); }
        }

        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing ProgressEasing
        {
            get { return (Easing)GetValue(ProgressEasingProperty); }
            set { SetValue(ProgressEasingProperty, value); }
        }

        /// <summary>
        /// Callers do not wait for this async void handler. Cancelling first keeps a new change
        /// from running alongside an animation that is still going.
        /// </summary>
        private static async void ProgressPropertyChanged(AnimatedProgressBar progressBar, double oldValue, double newValue)
        {
            progressBar.CancelAnimations();

            if (progressBar.ProgressAnimation && newValue > 0)
            {
                // Math.Max keeps the value passed to Convert.ToUInt32 from going negative, since
                // that call throws on negative input; for example, -50 becomes 0 ms.
                await progressBar.ProgressTo(newValue, Convert.ToUInt32(Math.Max(0, progressBar.ProgressAnimationTime)), progressBar.ProgressEasing);
            }
            else if (newValue == 0)
            {
                // Zero is never animated, even when ProgressAnimation is true.
                await progressBar.ProgressTo(0.000001, 0, progressBar.ProgressEasing);
            }
            else
            {
                // This branch runs when animation is off and the value is positive, so the bar
                // jumps with a length of zero.
                await progressBar.ProgressTo(newValue, 0, progressBar.ProgressEasing);
            }
        }
    }
}
