/*
 * Carries one display theme as a name plus four banks of 39 colour strings (background, text, fill
 * and border), exchanged as JSON through Newtonsoft.Json. Each key is "the" plus the lower-cased
 * property name, so BackgroundColor12 travels as "thebackgroundcolor12" and BorderColor39 as
 * "thebordercolor39". The one exception is Code, which uses the shared "code" key. The copy
 * constructor copies all 158 values from any ITheme, bank by bank and index by index, and nothing
 * checks or converts the colour text.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// Under OptIn only the 158 tagged properties take part. The hand-written key on each one must
    /// keep its digits in step with the property's index, because a mismatch would silently swap
    /// two colours.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ThemeDTO
        : DTOBase
        , ITheme
    {
        /// <summary>
        /// Deserialization goes through this constructor, leaving every colour null until its key
        /// is read. A theme JSON that omits a key therefore yields a null colour, not an empty
        /// string.
        /// </summary>
        public ThemeDTO() : base() { }

        /// <summary>
        /// A null theme throws NullReferenceException at the first read. Colour strings are copied
        /// by reference, and strings are immutable, so the copy cannot change the source's text.
        /// </summary>
        public ThemeDTO(ITheme theme)
        {
            // Code and Nom come first, followed by the background bank. The order of the
            // assignments has no effect because each one writes a different property.
            this.Code = theme.Code;
            this.Nom = theme.Nom;
            // Indexes run from 1 to 39 in every bank, with no index 0 and no index 40.
            this.BackgroundColor1 = theme.BackgroundColor1;
            this.BackgroundColor2 = theme.BackgroundColor2;
            this.BackgroundColor3 = theme.BackgroundColor3;
            this.BackgroundColor4 = theme.BackgroundColor4;
            this.BackgroundColor5 = theme.BackgroundColor5;
            this.BackgroundColor6 = theme.BackgroundColor6;
            this.BackgroundColor7 = theme.BackgroundColor7;
            this.BackgroundColor8 = theme.BackgroundColor8;
            this.BackgroundColor9 = theme.BackgroundColor9;
            this.BackgroundColor10 = theme.BackgroundColor10;
            this.BackgroundColor11 = theme.BackgroundColor11;
            this.BackgroundColor12 = theme.BackgroundColor12;
            this.BackgroundColor13 = theme.BackgroundColor13;
            this.BackgroundColor14 = theme.BackgroundColor14;
            this.BackgroundColor15 = theme.BackgroundColor15;
            this.BackgroundColor16 = theme.BackgroundColor16;
            this.BackgroundColor17 = theme.BackgroundColor17;
            this.BackgroundColor18 = theme.BackgroundColor18;
            this.BackgroundColor19 = theme.BackgroundColor19;
            this.BackgroundColor20 = theme.BackgroundColor20;
            this.BackgroundColor21 = theme.BackgroundColor21;
            this.BackgroundColor22 = theme.BackgroundColor22;
            this.BackgroundColor23 = theme.BackgroundColor23;
            this.BackgroundColor24 = theme.BackgroundColor24;
            this.BackgroundColor25 = theme.BackgroundColor25;
            this.BackgroundColor26 = theme.BackgroundColor26;
            this.BackgroundColor27 = theme.BackgroundColor27;
            this.BackgroundColor28 = theme.BackgroundColor28;
            this.BackgroundColor29 = theme.BackgroundColor29;
            this.BackgroundColor30 = theme.BackgroundColor30;
            this.BackgroundColor31 = theme.BackgroundColor31;
            this.BackgroundColor32 = theme.BackgroundColor32;
            this.BackgroundColor33 = theme.BackgroundColor33;
            this.BackgroundColor34 = theme.BackgroundColor34;
            this.BackgroundColor35 = theme.BackgroundColor35;
            this.BackgroundColor36 = theme.BackgroundColor36;
            this.BackgroundColor37 = theme.BackgroundColor37;
            this.BackgroundColor38 = theme.BackgroundColor38;
            this.BackgroundColor39 = theme.BackgroundColor39;
            // The text bank uses the same 1 to 39 layout. The same index in different banks is
            // only a naming parallel, and no code here ties TextColorN to BackgroundColorN.
            this.TextColor1 = theme.TextColor1;
            this.TextColor2 = theme.TextColor2;
            this.TextColor3 = theme.TextColor3;
            this.TextColor4 = theme.TextColor4;
            this.TextColor5 = theme.TextColor5;
            this.TextColor6 = theme.TextColor6;
            this.TextColor7 = theme.TextColor7;
            this.TextColor8 = theme.TextColor8;
            this.TextColor9 = theme.TextColor9;
            this.TextColor10 = theme.TextColor10;
            this.TextColor11 = theme.TextColor11;
            this.TextColor12 = theme.TextColor12;
            this.TextColor13 = theme.TextColor13;
            this.TextColor14 = theme.TextColor14;
            this.TextColor15 = theme.TextColor15;
            this.TextColor16 = theme.TextColor16;
            this.TextColor17 = theme.TextColor17;
            this.TextColor18 = theme.TextColor18;
            this.TextColor19 = theme.TextColor19;
            this.TextColor20 = theme.TextColor20;
            this.TextColor21 = theme.TextColor21;
            this.TextColor22 = theme.TextColor22;
            this.TextColor23 = theme.TextColor23;
            this.TextColor24 = theme.TextColor24;
            this.TextColor25 = theme.TextColor25;
            this.TextColor26 = theme.TextColor26;
            this.TextColor27 = theme.TextColor27;
            this.TextColor28 = theme.TextColor28;
            this.TextColor29 = theme.TextColor29;
            this.TextColor30 = theme.TextColor30;
            this.TextColor31 = theme.TextColor31;
            this.TextColor32 = theme.TextColor32;
            this.TextColor33 = theme.TextColor33;
            this.TextColor34 = theme.TextColor34;
            this.TextColor35 = theme.TextColor35;
            this.TextColor36 = theme.TextColor36;
            this.TextColor37 = theme.TextColor37;
            this.TextColor38 = theme.TextColor38;
            this.TextColor39 = theme.TextColor39;
            // The fill bank is copied next, again 39 values indexed from 1.
            this.FillColor1 = theme.FillColor1;
            this.FillColor2 = theme.FillColor2;
            this.FillColor3 = theme.FillColor3;
            this.FillColor4 = theme.FillColor4;
            this.FillColor5 = theme.FillColor5;
            this.FillColor6 = theme.FillColor6;
            this.FillColor7 = theme.FillColor7;
            this.FillColor8 = theme.FillColor8;
            this.FillColor9 = theme.FillColor9;
            this.FillColor10 = theme.FillColor10;
            this.FillColor11 = theme.FillColor11;
            this.FillColor12 = theme.FillColor12;
            this.FillColor13 = theme.FillColor13;
            this.FillColor14 = theme.FillColor14;
            this.FillColor15 = theme.FillColor15;
            this.FillColor16 = theme.FillColor16;
            this.FillColor17 = theme.FillColor17;
            this.FillColor18 = theme.FillColor18;
            this.FillColor19 = theme.FillColor19;
            this.FillColor20 = theme.FillColor20;
            this.FillColor21 = theme.FillColor21;
            this.FillColor22 = theme.FillColor22;
            this.FillColor23 = theme.FillColor23;
            this.FillColor24 = theme.FillColor24;
            this.FillColor25 = theme.FillColor25;
            this.FillColor26 = theme.FillColor26;
            this.FillColor27 = theme.FillColor27;
            this.FillColor28 = theme.FillColor28;
            this.FillColor29 = theme.FillColor29;
            this.FillColor30 = theme.FillColor30;
            this.FillColor31 = theme.FillColor31;
            this.FillColor32 = theme.FillColor32;
            this.FillColor33 = theme.FillColor33;
            this.FillColor34 = theme.FillColor34;
            this.FillColor35 = theme.FillColor35;
            this.FillColor36 = theme.FillColor36;
            this.FillColor37 = theme.FillColor37;
            this.FillColor38 = theme.FillColor38;
            this.FillColor39 = theme.FillColor39;
            // The border bank closes the copy. A property added to the DTO but not assigned in
            // this constructor would stay null in every copy.
            this.BorderColor1 = theme.BorderColor1;
            this.BorderColor2 = theme.BorderColor2;
            this.BorderColor3 = theme.BorderColor3;
            this.BorderColor4 = theme.BorderColor4;
            this.BorderColor5 = theme.BorderColor5;
            this.BorderColor6 = theme.BorderColor6;
            this.BorderColor7 = theme.BorderColor7;
            this.BorderColor8 = theme.BorderColor8;
            this.BorderColor9 = theme.BorderColor9;
            this.BorderColor10 = theme.BorderColor10;
            this.BorderColor11 = theme.BorderColor11;
            this.BorderColor12 = theme.BorderColor12;
            this.BorderColor13 = theme.BorderColor13;
            this.BorderColor14 = theme.BorderColor14;
            this.BorderColor15 = theme.BorderColor15;
            this.BorderColor16 = theme.BorderColor16;
            this.BorderColor17 = theme.BorderColor17;
            this.BorderColor18 = theme.BorderColor18;
            this.BorderColor19 = theme.BorderColor19;
            this.BorderColor20 = theme.BorderColor20;
            this.BorderColor21 = theme.BorderColor21;
            this.BorderColor22 = theme.BorderColor22;
            this.BorderColor23 = theme.BorderColor23;
            this.BorderColor24 = theme.BorderColor24;
            this.BorderColor25 = theme.BorderColor25;
            this.BorderColor26 = theme.BorderColor26;
            this.BorderColor27 = theme.BorderColor27;
            this.BorderColor28 = theme.BorderColor28;
            this.BorderColor29 = theme.BorderColor29;
            this.BorderColor30 = theme.BorderColor30;
            this.BorderColor31 = theme.BorderColor31;
            this.BorderColor32 = theme.BorderColor32;
            this.BorderColor33 = theme.BorderColor33;
            this.BorderColor34 = theme.BorderColor34;
            this.BorderColor35 = theme.BorderColor35;
            this.BorderColor36 = theme.BorderColor36;
            this.BorderColor37 = theme.BorderColor37;
            this.BorderColor38 = theme.BorderColor38;
            // Count check: 2 identity fields plus 4 banks of 39 makes 158 assignments, matching
            // the 158 tagged properties below.
            this.BorderColor39 = theme.BorderColor39;
        }

        /// <summary>
        /// Code is the only int property and the only key without the "the" prefix. A missing key
        /// leaves 0, and a JSON null throws.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// Nom is a plain string under "thenom", and it is not used as a key or checked for
        /// uniqueness here.
        /// </summary>
        [JsonProperty("thenom")]
        public string Nom { get; set; }
        /// <summary>
        /// The background bank starts here. Values are stored exactly as the JSON holds them, with
        /// no colour parsing, so any format the display side expects must already be in the data.
        /// </summary>
        [JsonProperty("thebackgroundcolor1")]
        public string BackgroundColor1 { get; set; }
        [JsonProperty("thebackgroundcolor2")]
        public string BackgroundColor2 { get; set; }
        [JsonProperty("thebackgroundcolor3")]
        public string BackgroundColor3 { get; set; }
        [JsonProperty("thebackgroundcolor4")]
        public string BackgroundColor4 { get; set; }
        [JsonProperty("thebackgroundcolor5")]
        public string BackgroundColor5 { get; set; }
        [JsonProperty("thebackgroundcolor6")]
        public string BackgroundColor6 { get; set; }
        [JsonProperty("thebackgroundcolor7")]
        public string BackgroundColor7 { get; set; }
        [JsonProperty("thebackgroundcolor8")]
        public string BackgroundColor8 { get; set; }
        [JsonProperty("thebackgroundcolor9")]
        public string BackgroundColor9 { get; set; }
        /// <summary>
        /// From index 10 onward the key suffix has two digits with no padding, so index 9 maps to
        /// "thebackgroundcolor9" and index 10 to "thebackgroundcolor10".
        /// </summary>
        [JsonProperty("thebackgroundcolor10")]
        public string BackgroundColor10 { get; set; }
        [JsonProperty("thebackgroundcolor11")]
        public string BackgroundColor11 { get; set; }
        [JsonProperty("thebackgroundcolor12")]
        public string BackgroundColor12 { get; set; }
        [JsonProperty("thebackgroundcolor13")]
        public string BackgroundColor13 { get; set; }
        [JsonProperty("thebackgroundcolor14")]
        public string BackgroundColor14 { get; set; }
        [JsonProperty("thebackgroundcolor15")]
        public string BackgroundColor15 { get; set; }
        [JsonProperty("thebackgroundcolor16")]
        public string BackgroundColor16 { get; set; }
        [JsonProperty("thebackgroundcolor17")]
        public string BackgroundColor17 { get; set; }
        [JsonProperty("thebackgroundcolor18")]
        public string BackgroundColor18 { get; set; }
        [JsonProperty("thebackgroundcolor19")]
        public string BackgroundColor19 { get; set; }
        [JsonProperty("thebackgroundcolor20")]
        public string BackgroundColor20 { get; set; }
        [JsonProperty("thebackgroundcolor21")]
        public string BackgroundColor21 { get; set; }
        [JsonProperty("thebackgroundcolor22")]
        public string BackgroundColor22 { get; set; }
        [JsonProperty("thebackgroundcolor23")]
        public string BackgroundColor23 { get; set; }
        [JsonProperty("thebackgroundcolor24")]
        public string BackgroundColor24 { get; set; }
        [JsonProperty("thebackgroundcolor25")]
        public string BackgroundColor25 { get; set; }
        [JsonProperty("thebackgroundcolor26")]
        public string BackgroundColor26 { get; set; }
        [JsonProperty("thebackgroundcolor27")]
        public string BackgroundColor27 { get; set; }
        [JsonProperty("thebackgroundcolor28")]
        public string BackgroundColor28 { get; set; }
        [JsonProperty("thebackgroundcolor29")]
        public string BackgroundColor29 { get; set; }
        [JsonProperty("thebackgroundcolor30")]
        public string BackgroundColor30 { get; set; }
        [JsonProperty("thebackgroundcolor31")]
        public string BackgroundColor31 { get; set; }
        [JsonProperty("thebackgroundcolor32")]
        public string BackgroundColor32 { get; set; }
        [JsonProperty("thebackgroundcolor33")]
        public string BackgroundColor33 { get; set; }
        [JsonProperty("thebackgroundcolor34")]
        public string BackgroundColor34 { get; set; }
        [JsonProperty("thebackgroundcolor35")]
        public string BackgroundColor35 { get; set; }
        [JsonProperty("thebackgroundcolor36")]
        public string BackgroundColor36 { get; set; }
        [JsonProperty("thebackgroundcolor37")]
        public string BackgroundColor37 { get; set; }
        [JsonProperty("thebackgroundcolor38")]
        public string BackgroundColor38 { get; set; }
        /// <summary>
        /// This ends the background bank. Index 39 is the highest, so an incoming
        /// "thebackgroundcolor40" key has no property to land on and Newtonsoft.Json skips it under
        /// its default settings.
        /// </summary>
        [JsonProperty("thebackgroundcolor39")]
        public string BackgroundColor39 { get; set; }
        /// <summary>
        /// The text bank starts here, and its keys follow the same pattern, for example TextColor5
        /// travels as "thetextcolor5".
        /// </summary>
        [JsonProperty("thetextcolor1")]
        public string TextColor1 { get; set; }
        [JsonProperty("thetextcolor2")]
        public string TextColor2 { get; set; }
        [JsonProperty("thetextcolor3")]
        public string TextColor3 { get; set; }
        [JsonProperty("thetextcolor4")]
        public string TextColor4 { get; set; }
        [JsonProperty("thetextcolor5")]
        public string TextColor5 { get; set; }
        [JsonProperty("thetextcolor6")]
        public string TextColor6 { get; set; }
        [JsonProperty("thetextcolor7")]
        public string TextColor7 { get; set; }
        [JsonProperty("thetextcolor8")]
        public string TextColor8 { get; set; }
        [JsonProperty("thetextcolor9")]
        public string TextColor9 { get; set; }
        /// <summary>
        /// Reading matches keys by name, not by position, so JSON that lists "thetextcolor10"
        /// before "thetextcolor2" still fills each property correctly.
        /// </summary>
        [JsonProperty("thetextcolor10")]
        public string TextColor10 { get; set; }
        [JsonProperty("thetextcolor11")]
        public string TextColor11 { get; set; }
        [JsonProperty("thetextcolor12")]
        public string TextColor12 { get; set; }
        [JsonProperty("thetextcolor13")]
        public string TextColor13 { get; set; }
        [JsonProperty("thetextcolor14")]
        public string TextColor14 { get; set; }
        [JsonProperty("thetextcolor15")]
        public string TextColor15 { get; set; }
        [JsonProperty("thetextcolor16")]
        public string TextColor16 { get; set; }
        [JsonProperty("thetextcolor17")]
        public string TextColor17 { get; set; }
        [JsonProperty("thetextcolor18")]
        public string TextColor18 { get; set; }
        [JsonProperty("thetextcolor19")]
        public string TextColor19 { get; set; }
        [JsonProperty("thetextcolor20")]
        public string TextColor20 { get; set; }
        [JsonProperty("thetextcolor21")]
        public string TextColor21 { get; set; }
        [JsonProperty("thetextcolor22")]
        public string TextColor22 { get; set; }
        [JsonProperty("thetextcolor23")]
        public string TextColor23 { get; set; }
        [JsonProperty("thetextcolor24")]
        public string TextColor24 { get; set; }
        [JsonProperty("thetextcolor25")]
        public string TextColor25 { get; set; }
        [JsonProperty("thetextcolor26")]
        public string TextColor26 { get; set; }
        [JsonProperty("thetextcolor27")]
        public string TextColor27 { get; set; }
        [JsonProperty("thetextcolor28")]
        public string TextColor28 { get; set; }
        [JsonProperty("thetextcolor29")]
        public string TextColor29 { get; set; }
        [JsonProperty("thetextcolor30")]
        public string TextColor30 { get; set; }
        [JsonProperty("thetextcolor31")]
        public string TextColor31 { get; set; }
        [JsonProperty("thetextcolor32")]
        public string TextColor32 { get; set; }
        [JsonProperty("thetextcolor33")]
        public string TextColor33 { get; set; }
        [JsonProperty("thetextcolor34")]
        public string TextColor34 { get; set; }
        [JsonProperty("thetextcolor35")]
        public string TextColor35 { get; set; }
        [JsonProperty("thetextcolor36")]
        public string TextColor36 { get; set; }
        [JsonProperty("thetextcolor37")]
        public string TextColor37 { get; set; }
        [JsonProperty("thetextcolor38")]
        public string TextColor38 { get; set; }
        [JsonProperty("thetextcolor39")]
        public string TextColor39 { get; set; }
        /// <summary>
        /// The fill bank starts here, and FillColorN uses the key "thefillcolorN", for example
        /// FillColor21 as "thefillcolor21".
        /// </summary>
        [JsonProperty("thefillcolor1")]
        public string FillColor1 { get; set; }
        [JsonProperty("thefillcolor2")]
        public string FillColor2 { get; set; }
        [JsonProperty("thefillcolor3")]
        public string FillColor3 { get; set; }
        [JsonProperty("thefillcolor4")]
        public string FillColor4 { get; set; }
        [JsonProperty("thefillcolor5")]
        public string FillColor5 { get; set; }
        [JsonProperty("thefillcolor6")]
        public string FillColor6 { get; set; }
        [JsonProperty("thefillcolor7")]
        public string FillColor7 { get; set; }
        [JsonProperty("thefillcolor8")]
        public string FillColor8 { get; set; }
        [JsonProperty("thefillcolor9")]
        public string FillColor9 { get; set; }
        /// <summary>
        /// When reading, Newtonsoft.Json falls back to a case-insensitive match, so a key spelled
        /// "theFillColor10" would still land here. Writing always uses the lower-case name given in
        /// the attribute.
        /// </summary>
        [JsonProperty("thefillcolor10")]
        public string FillColor10 { get; set; }
        [JsonProperty("thefillcolor11")]
        public string FillColor11 { get; set; }
        [JsonProperty("thefillcolor12")]
        public string FillColor12 { get; set; }
        [JsonProperty("thefillcolor13")]
        public string FillColor13 { get; set; }
        [JsonProperty("thefillcolor14")]
        public string FillColor14 { get; set; }
        [JsonProperty("thefillcolor15")]
        public string FillColor15 { get; set; }
        [JsonProperty("thefillcolor16")]
        public string FillColor16 { get; set; }
        [JsonProperty("thefillcolor17")]
        public string FillColor17 { get; set; }
        [JsonProperty("thefillcolor18")]
        public string FillColor18 { get; set; }
        [JsonProperty("thefillcolor19")]
        public string FillColor19 { get; set; }
        [JsonProperty("thefillcolor20")]
        public string FillColor20 { get; set; }
        [JsonProperty("thefillcolor21")]
        public string FillColor21 { get; set; }
        [JsonProperty("thefillcolor22")]
        public string FillColor22 { get; set; }
        [JsonProperty("thefillcolor23")]
        public string FillColor23 { get; set; }
        [JsonProperty("thefillcolor24")]
        public string FillColor24 { get; set; }
        [JsonProperty("thefillcolor25")]
        public string FillColor25 { get; set; }
        [JsonProperty("thefillcolor26")]
        public string FillColor26 { get; set; }
        [JsonProperty("thefillcolor27")]
        public string FillColor27 { get; set; }
        [JsonProperty("thefillcolor28")]
        public string FillColor28 { get; set; }
        [JsonProperty("thefillcolor29")]
        public string FillColor29 { get; set; }
        [JsonProperty("thefillcolor30")]
        public string FillColor30 { get; set; }
        [JsonProperty("thefillcolor31")]
        public string FillColor31 { get; set; }
        [JsonProperty("thefillcolor32")]
        public string FillColor32 { get; set; }
        [JsonProperty("thefillcolor33")]
        public string FillColor33 { get; set; }
        [JsonProperty("thefillcolor34")]
        public string FillColor34 { get; set; }
        [JsonProperty("thefillcolor35")]
        public string FillColor35 { get; set; }
        [JsonProperty("thefillcolor36")]
        public string FillColor36 { get; set; }
        [JsonProperty("thefillcolor37")]
        public string FillColor37 { get; set; }
        [JsonProperty("thefillcolor38")]
        public string FillColor38 { get; set; }
        [JsonProperty("thefillcolor39")]
        public string FillColor39 { get; set; }
        /// <summary>
        /// The border bank starts here, and its 39 keys follow "thebordercolorN", for example
        /// BorderColor3 as "thebordercolor3".
        /// </summary>
        [JsonProperty("thebordercolor1")]
        public string BorderColor1 { get; set; }
        [JsonProperty("thebordercolor2")]
        public string BorderColor2 { get; set; }
        [JsonProperty("thebordercolor3")]
        public string BorderColor3 { get; set; }
        [JsonProperty("thebordercolor4")]
        public string BorderColor4 { get; set; }
        [JsonProperty("thebordercolor5")]
        public string BorderColor5 { get; set; }
        [JsonProperty("thebordercolor6")]
        public string BorderColor6 { get; set; }
        [JsonProperty("thebordercolor7")]
        public string BorderColor7 { get; set; }
        [JsonProperty("thebordercolor8")]
        public string BorderColor8 { get; set; }
        [JsonProperty("thebordercolor9")]
        public string BorderColor9 { get; set; }
        /// <summary>
        /// An explicit JSON null for any colour sets the property to null without error, unlike
        /// Code, because string is a reference type.
        /// </summary>
        [JsonProperty("thebordercolor10")]
        public string BorderColor10 { get; set; }
        [JsonProperty("thebordercolor11")]
        public string BorderColor11 { get; set; }
        [JsonProperty("thebordercolor12")]
        public string BorderColor12 { get; set; }
        [JsonProperty("thebordercolor13")]
        public string BorderColor13 { get; set; }
        [JsonProperty("thebordercolor14")]
        public string BorderColor14 { get; set; }
        [JsonProperty("thebordercolor15")]
        public string BorderColor15 { get; set; }
        [JsonProperty("thebordercolor16")]
        public string BorderColor16 { get; set; }
        [JsonProperty("thebordercolor17")]
        public string BorderColor17 { get; set; }
        [JsonProperty("thebordercolor18")]
        public string BorderColor18 { get; set; }
        [JsonProperty("thebordercolor19")]
        public string BorderColor19 { get; set; }
        [JsonProperty("thebordercolor20")]
        public string BorderColor20 { get; set; }
        [JsonProperty("thebordercolor21")]
        public string BorderColor21 { get; set; }
        [JsonProperty("thebordercolor22")]
        public string BorderColor22 { get; set; }
        [JsonProperty("thebordercolor23")]
        public string BorderColor23 { get; set; }
        [JsonProperty("thebordercolor24")]
        public string BorderColor24 { get; set; }
        [JsonProperty("thebordercolor25")]
        public string BorderColor25 { get; set; }
        [JsonProperty("thebordercolor26")]
        public string BorderColor26 { get; set; }
        [JsonProperty("thebordercolor27")]
        public string BorderColor27 { get; set; }
        [JsonProperty("thebordercolor28")]
        public string BorderColor28 { get; set; }
        [JsonProperty("thebordercolor29")]
        public string BorderColor29 { get; set; }
        [JsonProperty("thebordercolor30")]
        public string BorderColor30 { get; set; }
        [JsonProperty("thebordercolor31")]
        public string BorderColor31 { get; set; }
        [JsonProperty("thebordercolor32")]
        public string BorderColor32 { get; set; }
        [JsonProperty("thebordercolor33")]
        public string BorderColor33 { get; set; }
        [JsonProperty("thebordercolor34")]
        public string BorderColor34 { get; set; }
        [JsonProperty("thebordercolor35")]
        public string BorderColor35 { get; set; }
        [JsonProperty("thebordercolor36")]
        public string BorderColor36 { get; set; }
        [JsonProperty("thebordercolor37")]
        public string BorderColor37 { get; set; }
        [JsonProperty("thebordercolor38")]
        public string BorderColor38 { get; set; }
        /// <summary>
        /// This is the last of the 158 serialized properties. A new colour slot needs a property
        /// here with its own JsonProperty key and a line in the copy constructor, and that line
        /// only compiles if ITheme declares the member it reads.
        /// </summary>
        [JsonProperty("thebordercolor39")]
        public string BorderColor39 { get; set; }
    }
}
