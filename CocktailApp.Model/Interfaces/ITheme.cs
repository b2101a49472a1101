using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "theme", **doublon (car la table theme a été crée suite à une evolution)
    /// </summary>
    public interface ITheme
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "Nom"
        /// </summary>
        string Nom { get; set; }
        /// <summary>
        /// "BackgroundColor1"
        /// </summary>
        string BackgroundColor1 { get; set; }
        /// <summary>
        /// "BackgroundColor2"
        /// </summary>
        string BackgroundColor2 { get; set; }
        /// <summary>
        /// "BackgroundColor3"
        /// </summary>
        string BackgroundColor3 { get; set; }
        /// <summary>
        /// "BackgroundColor4"
        /// </summary>
        string BackgroundColor4 { get; set; }
        /// <summary>
        /// "BackgroundColor5"
        /// </summary>
        string BackgroundColor5 { get; set; }
        /// <summary>
        /// "BackgroundColor6"
        /// </summary>
        string BackgroundColor6 { get; set; }
        /// <summary>
        /// "BackgroundColor7"
        /// </summary>
        string BackgroundColor7 { get; set; }
        /// <summary>
        /// "BackgroundColor8"
        /// </summary>
        string BackgroundColor8 { get; set; }
        /// <summary>
        /// "BackgroundColor9"
        /// </summary>
        string BackgroundColor9 { get; set; }
        /// <summary>
        /// "BackgroundColor10"
        /// </summary>
        string BackgroundColor10 { get; set; }
        /// <summary>
        /// "BackgroundColor11"
        /// </summary>
        string BackgroundColor11 { get; set; }
        /// <summary>
        /// "BackgroundColor12"
        /// </summary>
        string BackgroundColor12 { get; set; }
        /// <summary>
        /// "BackgroundColor13"
        /// </summary>
        string BackgroundColor13 { get; set; }
        /// <summary>
        /// "BackgroundColor14"
        /// </summary>
        string BackgroundColor14 { get; set; }
        /// <summary>
        /// "BackgroundColor15"
        /// </summary>
        string BackgroundColor15 { get; set; }
        /// <summary>
        /// "BackgroundColor16"
        /// </summary>
        string BackgroundColor16 { get; set; }
        /// <summary>
        /// "BackgroundColor17"
        /// </summary>
        string BackgroundColor17 { get; set; }
        /// <summary>
        /// "BackgroundColor18"
        /// </summary>
        string BackgroundColor18 { get; set; }
        /// <summary>
        /// "BackgroundColor19"
        /// </summary>
        string BackgroundColor19 { get; set; }
        /// <summary>
        /// "BackgroundColor20"
        /// </summary>
        string BackgroundColor20 { get; set; }
        /// <summary>
        /// "BackgroundColor21"
        /// </summary>
        string BackgroundColor21 { get; set; }
        /// <summary>
        /// "BackgroundColor22"
        /// </summary>
        string BackgroundColor22 { get; set; }
        /// <summary>
        /// "BackgroundColor23"
        /// </summary>
        string BackgroundColor23 { get; set; }
        /// <summary>
        /// "BackgroundColor24"
        /// </summary>
        string BackgroundColor24 { get; set; }
        /// <summary>
        /// "BackgroundColor25"
        /// </summary>
        string BackgroundColor25 { get; set; }
        /// <summary>
        /// "BackgroundColor26"
        /// </summary>
        string BackgroundColor26 { get; set; }
        /// <summary>
        /// "BackgroundColor27"
        /// </summary>
        string BackgroundColor27 { get; set; }
        /// <summary>
        /// "BackgroundColor28"
        /// </summary>
        string BackgroundColor28 { get; set; }
        /// <summary>
        /// "BackgroundColor29"
        /// </summary>
        string BackgroundColor29 { get; set; }
        /// <summary>
        /// "BackgroundColor30"
        /// </summary>
        string BackgroundColor30 { get; set; }
        /// <summary>
        /// "BackgroundColor31"
        /// </summary>
        string BackgroundColor31 { get; set; }
        /// <summary>
        /// "BackgroundColor32"
        /// </summary>
        string BackgroundColor32 { get; set; }
        /// <summary>
        /// "BackgroundColor33"
        /// </summary>
        string BackgroundColor33 { get; set; }
        /// <summary>
        /// "BackgroundColor34"
        /// </summary>
        string BackgroundColor34 { get; set; }
        /// <summary>
        /// "BackgroundColor35"
        /// </summary>
        string BackgroundColor35 { get; set; }
        /// <summary>
        /// "BackgroundColor36"
        /// </summary>
        string BackgroundColor36 { get; set; }
        /// <summary>
        /// "BackgroundColor37"
        /// </summary>
        string BackgroundColor37 { get; set; }
        /// <summary>
        /// "BackgroundColor38"
        /// </summary>
        string BackgroundColor38 { get; set; }
        /// <summary>
        /// "BackgroundColor39"
        /// </summary>
        string BackgroundColor39 { get; set; }
        /// <summary>
        /// "TextColor1"
        /// </summary>
        string TextColor1 { get; set; }
        /// <summary>
        /// "TextColor2"
        /// </summary>
        string TextColor2 { get; set; }
        /// <summary>
        /// "TextColor3"
        /// </summary>
        string TextColor3 { get; set; }
        /// <summary>
        /// "TextColor4"
        /// </summary>
        string TextColor4 { get; set; }
        /// <summary>
        /// "TextColor5"
        /// </summary>
        string TextColor5 { get; set; }
        /// <summary>
        /// "TextColor6"
        /// </summary>
        string TextColor6 { get; set; }
        /// <summary>
        /// "TextColor7"
        /// </summary>
        string TextColor7 { get; set; }
        /// <summary>
        /// "TextColor8"
        /// </summary>
        string TextColor8 { get; set; }
        /// <summary>
        /// "TextColor9"
        /// </summary>
        string TextColor9 { get; set; }
        /// <summary>
        /// "TextColor10"
        /// </summary>
        string TextColor10 { get; set; }
        /// <summary>
        /// "TextColor11"
        /// </summary>
        string TextColor11 { get; set; }
        /// <summary>
        /// "TextColor12"
        /// </summary>
        string TextColor12 { get; set; }
        /// <summary>
        /// "TextColor13"
        /// </summary>
        string TextColor13 { get; set; }
        /// <summary>
        /// "TextColor14"
        /// </summary>
        string TextColor14 { get; set; }
        /// <summary>
        /// "TextColor15"
        /// </summary>
        string TextColor15 { get; set; }
        /// <summary>
        /// "TextColor16"
        /// </summary>
        string TextColor16 { get; set; }
        /// <summary>
        /// "TextColor17"
        /// </summary>
        string TextColor17 { get; set; }
        /// <summary>
        /// "TextColor18"
        /// </summary>
        string TextColor18 { get; set; }
        /// <summary>
        /// "TextColor19"
        /// </summary>
        string TextColor19 { get; set; }
        /// <summary>
        /// "TextColor20"
        /// </summary>
        string TextColor20 { get; set; }
        /// <summary>
        /// "TextColor21"
        /// </summary>
        string TextColor21 { get; set; }
        /// <summary>
        /// "TextColor22"
        /// </summary>
        string TextColor22 { get; set; }
        /// <summary>
        /// "TextColor23"
        /// </summary>
        string TextColor23 { get; set; }
        /// <summary>
        /// "TextColor24"
        /// </summary>
        string TextColor24 { get; set; }
        /// <summary>
        /// "TextColor25"
        /// </summary>
        string TextColor25 { get; set; }
        /// <summary>
        /// "TextColor26"
        /// </summary>
        string TextColor26 { get; set; }
        /// <summary>
        /// "TextColor27"
        /// </summary>
        string TextColor27 { get; set; }
        /// <summary>
        /// "TextColor28"
        /// </summary>
        string TextColor28 { get; set; }
        /// <summary>
        /// "TextColor29"
        /// </summary>
        string TextColor29 { get; set; }
        /// <summary>
        /// "TextColor30"
        /// </summary>
        string TextColor30 { get; set; }
        /// <summary>
        /// "TextColor31"
        /// </summary>
        string TextColor31 { get; set; }
        /// <summary>
        /// "TextColor32"
        /// </summary>
        string TextColor32 { get; set; }
        /// <summary>
        /// "TextColor33"
        /// </summary>
        string TextColor33 { get; set; }
        /// <summary>
        /// "TextColor34"
        /// </summary>
        string TextColor34 { get; set; }
        /// <summary>
        /// "TextColor35"
        /// </summary>
        string TextColor35 { get; set; }
        /// <summary>
        /// "TextColor36"
        /// </summary>
        string TextColor36 { get; set; }
        /// <summary>
        /// "TextColor37"
        /// </summary>
        string TextColor37 { get; set; }
        /// <summary>
        /// "TextColor38"
        /// </summary>
        string TextColor38 { get; set; }
        /// <summary>
        /// "TextColor39"
        /// </summary>
        string TextColor39 { get; set; }
        /// <summary>
        /// "FillColor1"
        /// </summary>
        string FillColor1 { get; set; }
        /// <summary>
        /// "FillColor2"
        /// </summary>
        string FillColor2 { get; set; }
        /// <summary>
        /// "FillColor3"
        /// </summary>
        string FillColor3 { get; set; }
        /// <summary>
        /// "FillColor4"
        /// </summary>
        string FillColor4 { get; set; }
        /// <summary>
        /// "FillColor5"
        /// </summary>
        string FillColor5 { get; set; }
        /// <summary>
        /// "FillColor6"
        /// </summary>
        string FillColor6 { get; set; }
        /// <summary>
        /// "FillColor7"
        /// </summary>
        string FillColor7 { get; set; }
        /// <summary>
        /// "FillColor8"
        /// </summary>
        string FillColor8 { get; set; }
        /// <summary>
        /// "FillColor9"
        /// </summary>
        string FillColor9 { get; set; }
        /// <summary>
        /// "FillColor10"
        /// </summary>
        string FillColor10 { get; set; }
        /// <summary>
        /// "FillColor11"
        /// </summary>
        string FillColor11 { get; set; }
        /// <summary>
        /// "FillColor12"
        /// </summary>
        string FillColor12 { get; set; }
        /// <summary>
        /// "FillColor13"
        /// </summary>
        string FillColor13 { get; set; }
        /// <summary>
        /// "FillColor14"
        /// </summary>
        string FillColor14 { get; set; }
        /// <summary>
        /// "FillColor15"
        /// </summary>
        string FillColor15 { get; set; }
        /// <summary>
        /// "FillColor16"
        /// </summary>
        string FillColor16 { get; set; }
        /// <summary>
        /// "FillColor17"
        /// </summary>
        string FillColor17 { get; set; }
        /// <summary>
        /// "FillColor18"
        /// </summary>
        string FillColor18 { get; set; }
        /// <summary>
        /// "FillColor19"
        /// </summary>
        string FillColor19 { get; set; }
        /// <summary>
        /// "FillColor20"
        /// </summary>
        string FillColor20 { get; set; }
        /// <summary>
        /// "FillColor21"
        /// </summary>
        string FillColor21 { get; set; }
        /// <summary>
        /// "FillColor22"
        /// </summary>
        string FillColor22 { get; set; }
        /// <summary>
        /// "FillColor23"
        /// </summary>
        string FillColor23 { get; set; }
        /// <summary>
        /// "FillColor24"
        /// </summary>
        string FillColor24 { get; set; }
        /// <summary>
        /// "FillColor25"
        /// </summary>
        string FillColor25 { get; set; }
        /// <summary>
        /// "FillColor26"
        /// </summary>
        string FillColor26 { get; set; }
        /// <summary>
        /// "FillColor27"
        /// </summary>
        string FillColor27 { get; set; }
        /// <summary>
        /// "FillColor28"
        /// </summary>
        string FillColor28 { get; set; }
        /// <summary>
        /// "FillColor29"
        /// </summary>
        string FillColor29 { get; set; }
        /// <summary>
        /// "FillColor30"
        /// </summary>
        string FillColor30 { get; set; }
        /// <summary>
        /// "FillColor31"
        /// </summary>
        string FillColor31 { get; set; }
        /// <summary>
        /// "FillColor32"
        /// </summary>
        string FillColor32 { get; set; }
        /// <summary>
        /// "FillColor33"
        /// </summary>
        string FillColor33 { get; set; }
        /// <summary>
        /// "FillColor34"
        /// </summary>
        string FillColor34 { get; set; }
        /// <summary>
        /// "FillColor35"
        /// </summary>
        string FillColor35 { get; set; }
        /// <summary>
        /// "FillColor36"
        /// </summary>
        string FillColor36 { get; set; }
        /// <summary>
        /// "FillColor37"
        /// </summary>
        string FillColor37 { get; set; }
        /// <summary>
        /// "FillColor38"
        /// </summary>
        string FillColor38 { get; set; }
        /// <summary>
        /// "FillColor39"
        /// </summary>
        string FillColor39 { get; set; }
        /// <summary>
        /// "BorderColor1"
        /// </summary>
        string BorderColor1 { get; set; }
        /// <summary>
        /// "BorderColor2"
        /// </summary>
        string BorderColor2 { get; set; }
        /// <summary>
        /// "BorderColor3"
        /// </summary>
        string BorderColor3 { get; set; }
        /// <summary>
        /// "BorderColor4"
        /// </summary>
        string BorderColor4 { get; set; }
        /// <summary>
        /// "BorderColor5"
        /// </summary>
        string BorderColor5 { get; set; }
        /// <summary>
        /// "BorderColor6"
        /// </summary>
        string BorderColor6 { get; set; }
        /// <summary>
        /// "BorderColor7"
        /// </summary>
        string BorderColor7 { get; set; }
        /// <summary>
        /// "BorderColor8"
        /// </summary>
        string BorderColor8 { get; set; }
        /// <summary>
        /// "BorderColor9"
        /// </summary>
        string BorderColor9 { get; set; }
        /// <summary>
        /// "BorderColor10"
        /// </summary>
        string BorderColor10 { get; set; }
        /// <summary>
        /// "BorderColor11"
        /// </summary>
        string BorderColor11 { get; set; }
        /// <summary>
        /// "BorderColor12"
        /// </summary>
        string BorderColor12 { get; set; }
        /// <summary>
        /// "BorderColor13"
        /// </summary>
        string BorderColor13 { get; set; }
        /// <summary>
        /// "BorderColor14"
        /// </summary>
        string BorderColor14 { get; set; }
        /// <summary>
        /// "BorderColor15"
        /// </summary>
        string BorderColor15 { get; set; }
        /// <summary>
        /// "BorderColor16"
        /// </summary>
        string BorderColor16 { get; set; }
        /// <summary>
        /// "BorderColor17"
        /// </summary>
        string BorderColor17 { get; set; }
        /// <summary>
        /// "BorderColor18"
        /// </summary>
        string BorderColor18 { get; set; }
        /// <summary>
        /// "BorderColor19"
        /// </summary>
        string BorderColor19 { get; set; }
        /// <summary>
        /// "BorderColor20"
        /// </summary>
        string BorderColor20 { get; set; }
        /// <summary>
        /// "BorderColor21"
        /// </summary>
        string BorderColor21 { get; set; }
        /// <summary>
        /// "BorderColor22"
        /// </summary>
        string BorderColor22 { get; set; }
        /// <summary>
        /// "BorderColor23"
        /// </summary>
        string BorderColor23 { get; set; }
        /// <summary>
        /// "BorderColor24"
        /// </summary>
        string BorderColor24 { get; set; }
        /// <summary>
        /// "BorderColor25"
        /// </summary>
        string BorderColor25 { get; set; }
        /// <summary>
        /// "BorderColor26"
        /// </summary>
        string BorderColor26 { get; set; }
        /// <summary>
        /// "BorderColor27"
        /// </summary>
        string BorderColor27 { get; set; }
        /// <summary>
        /// "BorderColor28"
        /// </summary>
        string BorderColor28 { get; set; }
        /// <summary>
        /// "BorderColor29"
        /// </summary>
        string BorderColor29 { get; set; }
        /// <summary>
        /// "BorderColor30"
        /// </summary>
        string BorderColor30 { get; set; }
        /// <summary>
        /// "BorderColor31"
        /// </summary>
        string BorderColor31 { get; set; }
        /// <summary>
        /// "BorderColor32"
        /// </summary>
        string BorderColor32 { get; set; }
        /// <summary>
        /// "BorderColor33"
        /// </summary>
        string BorderColor33 { get; set; }
        /// <summary>
        /// "BorderColor34"
        /// </summary>
        string BorderColor34 { get; set; }
        /// <summary>
        /// "BorderColor35"
        /// </summary>
        string BorderColor35 { get; set; }
        /// <summary>
        /// "BorderColor36"
        /// </summary>
        string BorderColor36 { get; set; }
        /// <summary>
        /// "BorderColor37"
        /// </summary>
        string BorderColor37 { get; set; }
        /// <summary>
        /// "BorderColor38"
        /// </summary>
        string BorderColor38 { get; set; }
        /// <summary>
        /// "BorderColor39"
        /// </summary>
        string BorderColor39 { get; set; }
		#endregion

    }
}
