/*
 * Uses only DAOBase's generic CRUD and migration for CategorieProfessionnelleEntity.
 */
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class CategorieProfessionnelleDAO : DAOBase<CategorieProfessionnelleDAO, CategorieProfessionnelleEntity>
    {
    }
}
