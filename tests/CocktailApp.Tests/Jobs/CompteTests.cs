/*
 * Drives the app on a simulated phone to check the account screen, the password change form and
 * the support contacts. Each test opens its own PhoneSession (a fresh copy of the server's data
 * and a fresh phone) and logs a profile in before touching the menu. ServerPassword reads the
 * server's own user file, so a test can check what the server actually stored rather than what the
 * phone shows. OpenChangePassword is the shared way into the form, and it returns only once the
 * form is on screen.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    // My account and the password change, the contact.
    [Collection("App")]
    public class CompteTests
    {
        /// <summary>
        /// The file is re-read on every call, so the value is whatever the server holds at that
        /// moment. Single fails the test if the e-mail is missing or appears twice.
        /// </summary>
        static string ServerPassword(PhoneSession session, string email) => (string)session.Data("utilisateurs.json").Single(user => (string)user["email"] == email)["password"];

        static void OpenChangePassword(PhoneSession session)
        {
            session.Command("tap MENU");
            session.Command("tap MON COMPTE");
            session.Command("tap CHANGER MOT DE PASSE");
            // This wait is needed because the callers start typing straight away, and typing
            // before the form is shown would miss its fields.
            session.WaitFor("<OldPasswordRoundedEntry: >");
        }

        [Fact]
        public void MonCompte_ShowsTheUserTheCompanyAndTheClient()
        {
            using var session = new PhoneSession();
            session.LogIn();

            session.Command("tap MENU");
            session.Command("tap MON COMPTE");

            // The user's e-mail, the company and the client come from the server's data copy, so
            // they show only after the login's first synchronisation.
            var screen = session.WaitFor("MON COMPTE");
            Assert.Contains("rep@cocktail.test", screen);
            Assert.Contains("COCKTAIL DISTRIBUTION", screen);
            Assert.Contains("DUPONT MICHEL", screen);
            Assert.Contains("[CHANGER MOT DE PASSE]", screen);
        }

        [Fact]
        public void MonCompte_HidesThePasswordChange_WhenTheUserMayNotChangeIt()
        {
            using var session = new PhoneSession();
            var users = session.Data("utilisateurs.json");
            // The flag is changed in the server's file before LogIn, so it is already in place
            // when the profile is first synchronised.
            users.Single(user => (string)user["email"] == "bar@cocktail.test")["autautorisechangemotdepasse"] = "N";
            File.WriteAllText(Path.Combine(session.DataDir, "utilisateurs.json"), users.ToString());
            session.LogIn("bar@cocktail.test");

            session.Command("tap MENU");
            // The tap's own returned screen is used here, because the check is that the button is
            // absent and so there is nothing to wait for.
            var screen = session.Command("tap MON COMPTE");

            Assert.Contains("bar@cocktail.test", screen);
            Assert.DoesNotContain("CHANGER MOT DE PASSE", screen);
        }

        [Fact]
        public void ChangePassword_RefusesAWrongOldPasswordAnEmptyNewOneAndADifferentConfirmation()
        {
            using var session = new PhoneSession();
            session.LogIn();
            OpenChangePassword(session);

            // Attempt 1: the old password is wrong while the new password and its confirmation
            // match. Each refusal is an alert that must be answered before the next attempt.
            session.Command("type \"ANCIEN MOT DE PASSE\" faux");
            session.Command("type \"NOUVEAU MOT DE PASSE\" nouveau1");
            session.Command("type \"CONFIRMATION MOT DE PASSE\" nouveau1");
            session.WaitFor("Ancien mot de passe invalide");
            session.Command("answer OK");

            session.Command("type \"ANCIEN MOT DE PASSE\" secret");
            // Attempt 2: the right old password with an empty new one.
            session.Command("type \"NOUVEAU MOT DE PASSE\" ");
            session.Command("type \"CONFIRMATION MOT DE PASSE\" nouveau1");
            session.WaitFor("Saisissez un nouveau mot de passe");
            session.Command("answer OK");

            // Attempt 3: the old password is not typed again, so "secret" from attempt 2 must
            // still be in its field. Only the confirmation differs.
            session.Command("type \"NOUVEAU MOT DE PASSE\" nouveau1");
            session.Command("type \"CONFIRMATION MOT DE PASSE\" autre");
            session.WaitFor("La confirmation ne correspond pas au nouveau mot de passe saisi");
            var screen = session.Command("answer OK");

            Assert.Contains("CHANGER MOT DE PASSE", screen);
            // None of the three refused attempts reached the server.
            Assert.Equal("secret", ServerPassword(session, "rep@cocktail.test"));
        }

        [Fact]
        public void ChangePassword_Valid_IsAcceptedByTheServer_AndTheProfileThenOpensWithTheNewPasswordOnly()
        {
            using var session = new PhoneSession();
            session.LogIn();
            OpenChangePassword(session);

            session.Command("type \"ANCIEN MOT DE PASSE\" secret");
            session.Command("type \"NOUVEAU MOT DE PASSE\" nouveau1");
            session.Command("type \"CONFIRMATION MOT DE PASSE\" nouveau1");

            // The account screen's button coming back means the form closed after the server
            // accepted the change.
            session.WaitFor("[CHANGER MOT DE PASSE]");
            Assert.Equal("nouveau1", ServerPassword(session, "rep@cocktail.test"));
            session.Command("tap MENU");
            session.Command("tap PROFILS");
            // Reopening the profile from the profile list checks the password kept on the phone.
            // The old one is now refused, and the new one reaches the home screen.
            session.Command("type \"MOT DE PASSE\" secret");
            session.WaitFor("Mot de passe incorrect");
            session.Command("answer OK");
            session.Command("type \"MOT DE PASSE\" nouveau1");
            session.WaitFor("MES PRODUITS FAVORIS");
        }

        [Fact]
        public void Contact_ShowsTheClientsAndTheCompanysContacts()
        {
            using var session = new PhoneSession();
            session.LogIn();

            session.Command("tap MENU");
            // The contact screen is reached through the basket's SUPPORT button, not through the
            // menu.
            session.Command("tap PANIER");
            session.WaitFor("[SUPPORT]");
            session.Command("tap SUPPORT");

            // The first three checks are the client's representative (name, phone, e-mail). The
            // last two are the company's phone and e-mail.
            var screen = session.WaitFor("REPRÉSENTANT");
            Assert.Contains("JOHN SMITH", screen);
            Assert.Contains("06 00 00 00 00", screen);
            Assert.Contains("john@smith.example", screen);
            Assert.Contains("01 00 00 00 00", screen);
            Assert.Contains("contact@cocktail.test", screen);
        }
    }
}
