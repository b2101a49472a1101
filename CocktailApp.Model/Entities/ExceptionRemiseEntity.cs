/*
 * Maps rows of the ExceptionRemise table. The second constructor copies every IExceptionRemise
 * property, and sqlite-net uses the empty one when it reads rows. Code is a primary key that the
 * caller supplies. Type and each Code* column get their own single-column index that is not
 * unique, and there is no index that combines them.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ExceptionRemise")]
public class ExceptionRemiseEntity : EntityBase, IExceptionRemise
{
    public ExceptionRemiseEntity()
    {
    }

    public ExceptionRemiseEntity(IExceptionRemise exceptionRemise)
    {
        Code = exceptionRemise.Code;
        Type = exceptionRemise.Type;
        CodeArticle = exceptionRemise.CodeArticle;
        CodeFamille = exceptionRemise.CodeFamille;
        CodeRegroupementFamille = exceptionRemise.CodeRegroupementFamille;
        CodeClient = exceptionRemise.CodeClient;
        CodeCategorieProfessionnelle = exceptionRemise.CodeCategorieProfessionnelle;
    }

    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public string Type { get; set; }
    [Indexed]
    public int CodeArticle { get; set; }
    [Indexed]
    public int CodeFamille { get; set; }
    [Indexed]
    public int CodeRegroupementFamille { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    [Indexed]
    public int CodeCategorieProfessionnelle { get; set; }
}
