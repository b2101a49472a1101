/*
 * Maps a row of the Theme table for sqlite-net: a Code key, a Nom and four sets of 39 color
 * strings, 158 columns in all. The second constructor fills an entity by copying every value from
 * an ITheme, and the empty one lets the library build instances it then fills column by column
 * from query results. The entity holds data only and computes nothing from its colors.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Theme")]
public class ThemeEntity : EntityBase, ITheme
{
    /// <summary>
    /// sqlite-net's Table and Query calls need a parameterless constructor; an entity made this way
    /// has Code 0 and every color null until its setters run.
    /// </summary>
    public ThemeEntity()
    {
    }

    /// <summary>
    /// Copies all 158 values in declaration order: Code, Nom, then the background, text, fill and
    /// border sets. Each line is an independent assignment, so the order has no effect on the
    /// result, and a null theme throws NullReferenceException at the first read. Strings are shared
    /// with the source, which has no effect because they are immutable.
    /// </summary>
    public ThemeEntity(ITheme theme)
    {
        Code = theme.Code;
        Nom = theme.Nom;
        // Background colors 1 to 39; each line must pair matching numbers, BackgroundColorN from
        // BackgroundColorN, since the compiler accepts any string-to-string pairing.
        BackgroundColor1 = theme.BackgroundColor1;
        BackgroundColor2 = theme.BackgroundColor2;
        BackgroundColor3 = theme.BackgroundColor3;
        BackgroundColor4 = theme.BackgroundColor4;
        BackgroundColor5 = theme.BackgroundColor5;
        BackgroundColor6 = theme.BackgroundColor6;
        BackgroundColor7 = theme.BackgroundColor7;
        BackgroundColor8 = theme.BackgroundColor8;
        BackgroundColor9 = theme.BackgroundColor9;
        BackgroundColor10 = theme.BackgroundColor10;
        BackgroundColor11 = theme.BackgroundColor11;
        BackgroundColor12 = theme.BackgroundColor12;
        BackgroundColor13 = theme.BackgroundColor13;
        BackgroundColor14 = theme.BackgroundColor14;
        BackgroundColor15 = theme.BackgroundColor15;
        BackgroundColor16 = theme.BackgroundColor16;
        BackgroundColor17 = theme.BackgroundColor17;
        BackgroundColor18 = theme.BackgroundColor18;
        BackgroundColor19 = theme.BackgroundColor19;
        BackgroundColor20 = theme.BackgroundColor20;
        BackgroundColor21 = theme.BackgroundColor21;
        BackgroundColor22 = theme.BackgroundColor22;
        BackgroundColor23 = theme.BackgroundColor23;
        BackgroundColor24 = theme.BackgroundColor24;
        BackgroundColor25 = theme.BackgroundColor25;
        BackgroundColor26 = theme.BackgroundColor26;
        BackgroundColor27 = theme.BackgroundColor27;
        BackgroundColor28 = theme.BackgroundColor28;
        BackgroundColor29 = theme.BackgroundColor29;
        BackgroundColor30 = theme.BackgroundColor30;
        BackgroundColor31 = theme.BackgroundColor31;
        BackgroundColor32 = theme.BackgroundColor32;
        BackgroundColor33 = theme.BackgroundColor33;
        BackgroundColor34 = theme.BackgroundColor34;
        BackgroundColor35 = theme.BackgroundColor35;
        BackgroundColor36 = theme.BackgroundColor36;
        BackgroundColor37 = theme.BackgroundColor37;
        BackgroundColor38 = theme.BackgroundColor38;
        // BackgroundColor39 closes the first set; the next three sets repeat the same 39-line
        // pattern with a different prefix.
        BackgroundColor39 = theme.BackgroundColor39;
        // Text colors follow with the same 1 to 39 numbering; like every set here they are copied
        // as given, with no default for a null source value, so a null stays null in the entity
        // and in the stored column.
        TextColor1 = theme.TextColor1;
        TextColor2 = theme.TextColor2;
        TextColor3 = theme.TextColor3;
        TextColor4 = theme.TextColor4;
        TextColor5 = theme.TextColor5;
        TextColor6 = theme.TextColor6;
        TextColor7 = theme.TextColor7;
        TextColor8 = theme.TextColor8;
        TextColor9 = theme.TextColor9;
        TextColor10 = theme.TextColor10;
        TextColor11 = theme.TextColor11;
        TextColor12 = theme.TextColor12;
        TextColor13 = theme.TextColor13;
        TextColor14 = theme.TextColor14;
        TextColor15 = theme.TextColor15;
        TextColor16 = theme.TextColor16;
        TextColor17 = theme.TextColor17;
        TextColor18 = theme.TextColor18;
        TextColor19 = theme.TextColor19;
        TextColor20 = theme.TextColor20;
        TextColor21 = theme.TextColor21;
        TextColor22 = theme.TextColor22;
        TextColor23 = theme.TextColor23;
        TextColor24 = theme.TextColor24;
        TextColor25 = theme.TextColor25;
        TextColor26 = theme.TextColor26;
        TextColor27 = theme.TextColor27;
        TextColor28 = theme.TextColor28;
        TextColor29 = theme.TextColor29;
        TextColor30 = theme.TextColor30;
        TextColor31 = theme.TextColor31;
        TextColor32 = theme.TextColor32;
        TextColor33 = theme.TextColor33;
        TextColor34 = theme.TextColor34;
        TextColor35 = theme.TextColor35;
        TextColor36 = theme.TextColor36;
        TextColor37 = theme.TextColor37;
        TextColor38 = theme.TextColor38;
        TextColor39 = theme.TextColor39;
        // Fill colors, again 39 lines; no color string is parsed or checked here, so any text,
        // valid color or not, is stored unchanged.
        FillColor1 = theme.FillColor1;
        FillColor2 = theme.FillColor2;
        FillColor3 = theme.FillColor3;
        FillColor4 = theme.FillColor4;
        FillColor5 = theme.FillColor5;
        FillColor6 = theme.FillColor6;
        FillColor7 = theme.FillColor7;
        FillColor8 = theme.FillColor8;
        FillColor9 = theme.FillColor9;
        FillColor10 = theme.FillColor10;
        FillColor11 = theme.FillColor11;
        FillColor12 = theme.FillColor12;
        FillColor13 = theme.FillColor13;
        FillColor14 = theme.FillColor14;
        FillColor15 = theme.FillColor15;
        FillColor16 = theme.FillColor16;
        FillColor17 = theme.FillColor17;
        FillColor18 = theme.FillColor18;
        FillColor19 = theme.FillColor19;
        FillColor20 = theme.FillColor20;
        FillColor21 = theme.FillColor21;
        FillColor22 = theme.FillColor22;
        FillColor23 = theme.FillColor23;
        FillColor24 = theme.FillColor24;
        FillColor25 = theme.FillColor25;
        FillColor26 = theme.FillColor26;
        FillColor27 = theme.FillColor27;
        FillColor28 = theme.FillColor28;
        FillColor29 = theme.FillColor29;
        FillColor30 = theme.FillColor30;
        FillColor31 = theme.FillColor31;
        FillColor32 = theme.FillColor32;
        FillColor33 = theme.FillColor33;
        FillColor34 = theme.FillColor34;
        FillColor35 = theme.FillColor35;
        FillColor36 = theme.FillColor36;
        FillColor37 = theme.FillColor37;
        FillColor38 = theme.FillColor38;
        FillColor39 = theme.FillColor39;
        // Border colors, the last set of 39; any new property added to ITheme needs its own line
        // in this constructor, or the entity keeps it null after a copy.
        BorderColor1 = theme.BorderColor1;
        BorderColor2 = theme.BorderColor2;
        BorderColor3 = theme.BorderColor3;
        BorderColor4 = theme.BorderColor4;
        BorderColor5 = theme.BorderColor5;
        BorderColor6 = theme.BorderColor6;
        BorderColor7 = theme.BorderColor7;
        BorderColor8 = theme.BorderColor8;
        BorderColor9 = theme.BorderColor9;
        BorderColor10 = theme.BorderColor10;
        BorderColor11 = theme.BorderColor11;
        BorderColor12 = theme.BorderColor12;
        BorderColor13 = theme.BorderColor13;
        BorderColor14 = theme.BorderColor14;
        BorderColor15 = theme.BorderColor15;
        BorderColor16 = theme.BorderColor16;
        BorderColor17 = theme.BorderColor17;
        BorderColor18 = theme.BorderColor18;
        BorderColor19 = theme.BorderColor19;
        BorderColor20 = theme.BorderColor20;
        BorderColor21 = theme.BorderColor21;
        BorderColor22 = theme.BorderColor22;
        BorderColor23 = theme.BorderColor23;
        BorderColor24 = theme.BorderColor24;
        BorderColor25 = theme.BorderColor25;
        BorderColor26 = theme.BorderColor26;
        BorderColor27 = theme.BorderColor27;
        BorderColor28 = theme.BorderColor28;
        BorderColor29 = theme.BorderColor29;
        BorderColor30 = theme.BorderColor30;
        BorderColor31 = theme.BorderColor31;
        BorderColor32 = theme.BorderColor32;
        BorderColor33 = theme.BorderColor33;
        BorderColor34 = theme.BorderColor34;
        BorderColor35 = theme.BorderColor35;
        BorderColor36 = theme.BorderColor36;
        BorderColor37 = theme.BorderColor37;
        BorderColor38 = theme.BorderColor38;
        // After this line every ITheme member has been read once; the constructor keeps no
        // reference to the source, so later changes to it do not reach the entity.
        BorderColor39 = theme.BorderColor39;
    }

    /// <summary>
    /// No AutoIncrement: the key comes from the source theme, so copying two themes with the same
    /// Code and inserting both fails on the second Insert, whereas InsertOrReplace keeps only the
    /// later one.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Nom has no index, so finding a theme by name scans the table, and each scanned row is 158
    /// columns wide.
    /// </summary>
    public string Nom { get; set; }
    /// <summary>
    /// Each color property is its own text column named after the property; renaming one and
    /// calling CreateTable again adds a new column and leaves the old values in the old one, since
    /// sqlite-net adds missing columns but does not rename or drop them.
    /// </summary>
    public string BackgroundColor1 { get; set; }
    public string BackgroundColor2 { get; set; }
    public string BackgroundColor3 { get; set; }
    public string BackgroundColor4 { get; set; }
    public string BackgroundColor5 { get; set; }
    public string BackgroundColor6 { get; set; }
    public string BackgroundColor7 { get; set; }
    public string BackgroundColor8 { get; set; }
    public string BackgroundColor9 { get; set; }
    public string BackgroundColor10 { get; set; }
    public string BackgroundColor11 { get; set; }
    public string BackgroundColor12 { get; set; }
    public string BackgroundColor13 { get; set; }
    public string BackgroundColor14 { get; set; }
    public string BackgroundColor15 { get; set; }
    public string BackgroundColor16 { get; set; }
    public string BackgroundColor17 { get; set; }
    public string BackgroundColor18 { get; set; }
    public string BackgroundColor19 { get; set; }
    public string BackgroundColor20 { get; set; }
    public string BackgroundColor21 { get; set; }
    public string BackgroundColor22 { get; set; }
    public string BackgroundColor23 { get; set; }
    public string BackgroundColor24 { get; set; }
    public string BackgroundColor25 { get; set; }
    public string BackgroundColor26 { get; set; }
    public string BackgroundColor27 { get; set; }
    public string BackgroundColor28 { get; set; }
    public string BackgroundColor29 { get; set; }
    public string BackgroundColor30 { get; set; }
    public string BackgroundColor31 { get; set; }
    public string BackgroundColor32 { get; set; }
    public string BackgroundColor33 { get; set; }
    public string BackgroundColor34 { get; set; }
    public string BackgroundColor35 { get; set; }
    public string BackgroundColor36 { get; set; }
    public string BackgroundColor37 { get; set; }
    public string BackgroundColor38 { get; set; }
    public string BackgroundColor39 { get; set; }
    /// <summary>
    /// Text colors share the 1 to 39 numbering with the other sets, but this type links no
    /// TextColorN to BackgroundColorN; the shared number is naming only.
    /// </summary>
    public string TextColor1 { get; set; }
    public string TextColor2 { get; set; }
    public string TextColor3 { get; set; }
    public string TextColor4 { get; set; }
    public string TextColor5 { get; set; }
    public string TextColor6 { get; set; }
    public string TextColor7 { get; set; }
    public string TextColor8 { get; set; }
    public string TextColor9 { get; set; }
    public string TextColor10 { get; set; }
    public string TextColor11 { get; set; }
    public string TextColor12 { get; set; }
    public string TextColor13 { get; set; }
    public string TextColor14 { get; set; }
    public string TextColor15 { get; set; }
    public string TextColor16 { get; set; }
    public string TextColor17 { get; set; }
    public string TextColor18 { get; set; }
    public string TextColor19 { get; set; }
    public string TextColor20 { get; set; }
    public string TextColor21 { get; set; }
    public string TextColor22 { get; set; }
    public string TextColor23 { get; set; }
    public string TextColor24 { get; set; }
    public string TextColor25 { get; set; }
    public string TextColor26 { get; set; }
    public string TextColor27 { get; set; }
    public string TextColor28 { get; set; }
    public string TextColor29 { get; set; }
    public string TextColor30 { get; set; }
    public string TextColor31 { get; set; }
    public string TextColor32 { get; set; }
    public string TextColor33 { get; set; }
    public string TextColor34 { get; set; }
    public string TextColor35 { get; set; }
    public string TextColor36 { get; set; }
    public string TextColor37 { get; set; }
    public string TextColor38 { get; set; }
    /// <summary>
    /// TextColor39 ends the text set; like every color it is null when never set, which sqlite-net
    /// writes as NULL rather than an empty string.
    /// </summary>
    public string TextColor39 { get; set; }
    /// <summary>
    /// Fill colors 1 to 39, declared in the same order as they are copied, which keeps each set
    /// easy to check against the constructor line by line.
    /// </summary>
    public string FillColor1 { get; set; }
    public string FillColor2 { get; set; }
    public string FillColor3 { get; set; }
    public string FillColor4 { get; set; }
    public string FillColor5 { get; set; }
    public string FillColor6 { get; set; }
    public string FillColor7 { get; set; }
    public string FillColor8 { get; set; }
    public string FillColor9 { get; set; }
    public string FillColor10 { get; set; }
    public string FillColor11 { get; set; }
    public string FillColor12 { get; set; }
    public string FillColor13 { get; set; }
    public string FillColor14 { get; set; }
    public string FillColor15 { get; set; }
    public string FillColor16 { get; set; }
    public string FillColor17 { get; set; }
    public string FillColor18 { get; set; }
    public string FillColor19 { get; set; }
    public string FillColor20 { get; set; }
    public string FillColor21 { get; set; }
    public string FillColor22 { get; set; }
    public string FillColor23 { get; set; }
    public string FillColor24 { get; set; }
    public string FillColor25 { get; set; }
    public string FillColor26 { get; set; }
    public string FillColor27 { get; set; }
    public string FillColor28 { get; set; }
    public string FillColor29 { get; set; }
    public string FillColor30 { get; set; }
    public string FillColor31 { get; set; }
    public string FillColor32 { get; set; }
    public string FillColor33 { get; set; }
    public string FillColor34 { get; set; }
    public string FillColor35 { get; set; }
    public string FillColor36 { get; set; }
    public string FillColor37 { get; set; }
    public string FillColor38 { get; set; }
    /// <summary>
    /// All properties are plain auto-implemented getters and setters, so sqlite-net reads and
    /// writes each one by reflection without any conversion.
    /// </summary>
    public string FillColor39 { get; set; }
    /// <summary>
    /// Border colors 1 to 39; adding a fortieth slot to every set takes four properties, four copy
    /// lines and four interface members, and sqlite-net adds the four new columns the next time
    /// CreateTable runs.
    /// </summary>
    public string BorderColor1 { get; set; }
    public string BorderColor2 { get; set; }
    public string BorderColor3 { get; set; }
    public string BorderColor4 { get; set; }
    public string BorderColor5 { get; set; }
    public string BorderColor6 { get; set; }
    public string BorderColor7 { get; set; }
    public string BorderColor8 { get; set; }
    public string BorderColor9 { get; set; }
    public string BorderColor10 { get; set; }
    public string BorderColor11 { get; set; }
    public string BorderColor12 { get; set; }
    public string BorderColor13 { get; set; }
    public string BorderColor14 { get; set; }
    public string BorderColor15 { get; set; }
    public string BorderColor16 { get; set; }
    public string BorderColor17 { get; set; }
    public string BorderColor18 { get; set; }
    public string BorderColor19 { get; set; }
    public string BorderColor20 { get; set; }
    public string BorderColor21 { get; set; }
    public string BorderColor22 { get; set; }
    public string BorderColor23 { get; set; }
    public string BorderColor24 { get; set; }
    public string BorderColor25 { get; set; }
    public string BorderColor26 { get; set; }
    public string BorderColor27 { get; set; }
    public string BorderColor28 { get; set; }
    public string BorderColor29 { get; set; }
    public string BorderColor30 { get; set; }
    public string BorderColor31 { get; set; }
    public string BorderColor32 { get; set; }
    public string BorderColor33 { get; set; }
    public string BorderColor34 { get; set; }
    public string BorderColor35 { get; set; }
    public string BorderColor36 { get; set; }
    public string BorderColor37 { get; set; }
    public string BorderColor38 { get; set; }
    /// <summary>
    /// Last of 158 columns, well under SQLite's default limit of 2000 columns per table.
    /// </summary>
    public string BorderColor39 { get; set; }
}
