/*
 * Loads the shared state held by this partial class and supplies a built-in theme. LoadParametre
 * fills Parametre from the profile database. LoadClient picks the current client from the user's
 * last-used code, falling back to the first client, and keeps that code in step with the result.
 * It then saves the user to the master database, so Utilisateur must be set before LoadClient
 * runs. GetDefaultTheme builds a new theme object on each call and does not store it on the
 * instance.
 */
namespace CocktailApp.Commons
{
	/// <summary>
	/// Informations globales de l'application
	/// </summary>
	public partial class AppEnvironment
	{
		#region Paramètres

		/// <summary>
		/// Charge les paramètres de la base de données de profile
		/// </summary>
		public void LoadParametre()
		{
			// Parametre is replaced on each call by the result of Get for the fixed value 1, with
			// no null check before the assignment.
			Parametre = Business.Database.BusinessModels.ParametreBusinessModel.Get(GetProfileDatabaseFile(), 1);
		}

		#endregion

		#region Client

		/// <summary>
		/// Charge le dernier client de l'utilisateur depuis la database profile
		/// </summary>
		public void LoadClient()
		{
			// Zero means no last client is recorded. In that case no lookup by code is tried and
			// the first client is taken straight away.
			if(Utilisateur.DernierCodeClient == 0)
			{
				// Client becomes whatever GetFirst returns. The null check further down handles
				// the case where no client is returned.
				Client = Business.Database.BusinessModels.ClientBusinessModel.GetFirst(GetProfileDatabaseFile());
			}
			else
			{
				// The stored code is tried first, so the user gets back the client they last used.
				Client = Business.Database.BusinessModels.ClientBusinessModel.Get(GetProfileDatabaseFile(), Utilisateur.DernierCodeClient);

				// This covers a stale code. For example, if DernierCodeClient is 7 but Get returns
				// no client for 7, the first client is used instead. The code below then
				// overwrites 7 with that client's code.
				if (Client == null)
					Client = Business.Database.BusinessModels.ClientBusinessModel.GetFirst(GetProfileDatabaseFile());
			}

			// This keeps DernierCodeClient matched to Client: it takes the loaded client's code,
			// or 0 when none was found. A later call with 0 then goes straight to the GetFirst
			// branch.
			if (Client != null)
				Utilisateur.DernierCodeClient = Client.Code;
			else
				Utilisateur.DernierCodeClient = 0;

			// The user is written to the master database, not the profile one, on every call, even
			// when the code did not change. A new UtilisateurEntity is built from Utilisateur for
			// the update.
			Business.Database.BusinessModels.UtilisateurBusinessModel.Update(GetMasterDatabaseFile(), new Model.Entities.UtilisateurEntity(Utilisateur));
		}

		#endregion

		#region Thêmes

		/// <summary>
		/// Retourne le thême par défaut
		/// </summary>
		/// <returns></returns>
		public Model.Interfaces.ITheme GetDefaultTheme()
		{
			// Colours are "#RRGGBB" hex strings in four groups of 39 numbered slots: background,
			// text, fill and border. Slots 1 to 21 hold the same value in every group. From 22 on
			// the groups differ: for example, slot 23 is #3F89C4 for background and border but
			// #FFFFFF for text and fill. Because a new object is returned each time, a caller can
			// change it without affecting other callers.
			return new Model.Entities.ThemeEntity()
			{
				BackgroundColor1 = "#FFFFFF",
				BackgroundColor2 = "#000000",
				BackgroundColor3 = "#1B4E76",
				BackgroundColor4 = "#3F89C4",
				BackgroundColor5 = "#93C8F3",
				BackgroundColor6 = "#7EBAEA",
				BackgroundColor7 = "#D6EAEE",
				BackgroundColor8 = "#99C9EE",
				BackgroundColor9 = "#C4E0F5",
				BackgroundColor10 = "#D0E2F0",
				BackgroundColor11 = "#1D81D0",
				BackgroundColor12 = "#339ECD",
				BackgroundColor13 = "#59B6C7",
				BackgroundColor14 = "#DBDBDB",
				BackgroundColor15 = "#F0F0F0",
				BackgroundColor16 = "#EEFBFD",
				BackgroundColor17 = "#D0EAFD",
				BackgroundColor18 = "#1F4E76",
				BackgroundColor19 = "#1F4E76",
				BackgroundColor20 = "#3F89C4",
				BackgroundColor21 = "#93C8F3",
				BackgroundColor22 = "#1B4E76",
				BackgroundColor23 = "#3F89C4",
				BackgroundColor24 = "#1B4E76",
				BackgroundColor25 = "#D6EAEE",
				BackgroundColor26 = "#1B4E76",
				BackgroundColor27 = "#1D81D0",
				BackgroundColor28 = "#1B4E76",
				BackgroundColor29 = "#FFFFFF",
				BackgroundColor30 = "#3F89C4",
				BackgroundColor31 = "#1B4E76",
				BackgroundColor32 = "#D6EAEE",
				BackgroundColor33 = "#1B4E76",
				BackgroundColor34 = "#3F89C4",
				BackgroundColor35 = "#000000",
				BackgroundColor36 = "#1B4E76",
				BackgroundColor37 = "#D6EAEE",
				BackgroundColor38 = "#1B4E76",
				BackgroundColor39 = "#1B4E76",
				TextColor1 = "#FFFFFF",
				TextColor2 = "#000000",
				TextColor3 = "#1B4E76",
				TextColor4 = "#3F89C4",
				TextColor5 = "#93C8F3",
				TextColor6 = "#7EBAEA",
				TextColor7 = "#D6EAEE",
				TextColor8 = "#99C9EE",
				TextColor9 = "#C4E0F5",
				TextColor10 = "#D0E2F0",
				TextColor11 = "#1D81D0",
				TextColor12 = "#339ECD",
				TextColor13 = "#59B6C7",
				TextColor14 = "#DBDBDB",
				TextColor15 = "#F0F0F0",
				TextColor16 = "#EEFBFD",
				TextColor17 = "#D0EAFD",
				TextColor18 = "#1F4E76",
				TextColor19 = "#1F4E76",
				TextColor20 = "#3F89C4",
				TextColor21 = "#93C8F3",
				TextColor22 = "#3F89C4",
				TextColor23 = "#FFFFFF",
				TextColor24 = "#1B4E76",
				TextColor25 = "#93C8F3",
				TextColor26 = "#1B4E76",
				TextColor27 = "#1D81D0",
				TextColor28 = "#1B4E76",
				TextColor29 = "#FFFFFF",
				TextColor30 = "#3F89C4",
				TextColor31 = "#1B4E76",
				TextColor32 = "#1B4E76",
				TextColor33 = "#1B4E76",
				TextColor34 = "#3F89C4",
				TextColor35 = "#000000",
				TextColor36 = "#1B4E76",
				TextColor37 = "#3F89C4",
				TextColor38 = "#FFFFFF",
				TextColor39 = "#FFFFFF",
				FillColor1 = "#FFFFFF",
				FillColor2 = "#000000",
				FillColor3 = "#1B4E76",
				FillColor4 = "#3F89C4",
				FillColor5 = "#93C8F3",
				FillColor6 = "#7EBAEA",
				FillColor7 = "#D6EAEE",
				FillColor8 = "#99C9EE",
				FillColor9 = "#C4E0F5",
				FillColor10 = "#D0E2F0",
				FillColor11 = "#1D81D0",
				FillColor12 = "#339ECD",
				FillColor13 = "#59B6C7",
				FillColor14 = "#DBDBDB",
				FillColor15 = "#F0F0F0",
				FillColor16 = "#EEFBFD",
				FillColor17 = "#D0EAFD",
				FillColor18 = "#1F4E76",
				FillColor19 = "#1F4E76",
				FillColor20 = "#3F89C4",
				FillColor21 = "#93C8F3",
				FillColor22 = "#3F89C4",
				FillColor23 = "#FFFFFF",
				FillColor24 = "#1B4E76",
				FillColor25 = "#93C8F3",
				FillColor26 = "#1B4E76",
				FillColor27 = "#1D81D0",
				FillColor28 = "#1B4E76",
				FillColor29 = "#FFFFFF",
				FillColor30 = "#3F89C4",
				FillColor31 = "#1B4E76",
				FillColor32 = "#1B4E76",
				FillColor33 = "#1B4E76",
				FillColor34 = "#3F89C4",
				FillColor35 = "#000000",
				FillColor36 = "#1B4E76",
				FillColor37 = "#3F89C4",
				FillColor38 = "#FFFFFF",
				FillColor39 = "#1B4E76",
				BorderColor1 = "#FFFFFF",
				BorderColor2 = "#000000",
				BorderColor3 = "#1B4E76",
				BorderColor4 = "#3F89C4",
				BorderColor5 = "#93C8F3",
				BorderColor6 = "#7EBAEA",
				BorderColor7 = "#D6EAEE",
				BorderColor8 = "#99C9EE",
				BorderColor9 = "#C4E0F5",
				BorderColor10 = "#D0E2F0",
				BorderColor11 = "#1D81D0",
				BorderColor12 = "#339ECD",
				BorderColor13 = "#59B6C7",
				BorderColor14 = "#DBDBDB",
				BorderColor15 = "#F0F0F0",
				BorderColor16 = "#EEFBFD",
				BorderColor17 = "#D0EAFD",
				BorderColor18 = "#1F4E76",
				BorderColor19 = "#1F4E76",
				BorderColor20 = "#3F89C4",
				BorderColor21 = "#93C8F3",
				BorderColor22 = "#3F89C4",
				BorderColor23 = "#3F89C4",
				BorderColor24 = "#1B4E76",
				BorderColor25 = "#93C8F3",
				BorderColor26 = "#1B4E76",
				BorderColor27 = "#1D81D0",
				BorderColor28 = "#1B4E76",
				BorderColor29 = "#FFFFFF",
				BorderColor30 = "#3F89C4",
				BorderColor31 = "#1B4E76",
				BorderColor32 = "#D6EAEE",
				BorderColor33 = "#1B4E76",
				BorderColor34 = "#3F89C4",
				BorderColor35 = "#000000",
				BorderColor36 = "#1B4E76",
				BorderColor37 = "#D6EAEE",
				BorderColor38 = "#FFFFFF",
				BorderColor39 = "#FFFFFF"
			};
		}

		#endregion
	}
}
