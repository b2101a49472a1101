// Tests of stubs/Device (the stand-in phone): it starts the app through MainActivity, as Android does.
using System;
using System.IO;
using CocktailApp.Droid;
using CocktailApp.Stubs.Device;
using Xunit;

namespace CocktailApp.Tests.Device
{
    [Collection("App")]
    public class PhoneTests
    {
        [Fact]
        public void Phone_StartsTheAppThroughMainActivity_AndBackAtTheRootMinimisesIt()
        {
            using var phone = new Phone(Path.Combine(Path.GetTempPath(), "cocktail-phone-" + Guid.NewGuid().ToString("N")));
            phone.Start();

            Assert.True(phone.WaitFor("[AJOUTER PROFIL]", TimeSpan.FromSeconds(10)), phone.Screen);
            Assert.IsType<MainActivity>(MainActivity.GetActivity());
            Assert.DoesNotContain("(app minimised)", phone.Screen);

            Assert.EndsWith("(app minimised)", phone.Command("back"));
        }
    }
}
