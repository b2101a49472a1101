using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class RegroupementArticleBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static RegroupementArticleEntity Get(string databasefile, int id)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.Get(databasefile, id);
        }

        public static List<RegroupementArticleEntity> GetAll(string databasefile)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, RegroupementArticleEntity item)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<RegroupementArticleEntity> items)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, RegroupementArticleEntity item)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<RegroupementArticleEntity> items)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, RegroupementArticleEntity item)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<RegroupementArticleEntity> items)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// Returns the direct children only, one level down; GetAllDescendingByCodeParent below
        /// relies on it for each step of its walk.
        /// </summary>
        public static List<RegroupementArticleEntity> GetAllByCodeParent(string databasefile, int codeParent)
        {
            return DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>.Instance.GetAllByCodeParent(databasefile, codeParent);
        }

        /// <summary>
        /// Walks depth-first, parent before children, with children in the order GetAllByCodeParent
        /// returns them. Example: if 10 has children 11 (Type "R") and 12 (another Type), and 11
        /// has child 13 (another Type), the result is 10, 11, 13, 12. An unknown code gives an
        /// empty list, and the starting entry is added whatever its own Type.
        /// </summary>
        public static List<RegroupementArticleEntity> GetAllDescendingByCodeParent(string databasefile, int code)
        {
            List<RegroupementArticleEntity> allRegArticle = new List<RegroupementArticleEntity>();
            RegroupementArticleEntity regArticle = Get(databasefile, code);

            if (regArticle != null)
            {
                allRegArticle.Add(regArticle);

                foreach (RegroupementArticleEntity currRegArticle in GetAllByCodeParent(databasefile, regArticle.Code))
                {
                    // Exact, case-sensitive string comparison; a null Type falls to the leaf
                    // branch.
                    if (currRegArticle.Type == "R")
                    {
                        // The recursive call re-reads the child with Get and adds it itself, which
                        // is why it is not added here; if that Get returns null, the child and
                        // everything under it are left out.
                        allRegArticle.AddRange(GetAllDescendingByCodeParent(databasefile, currRegArticle.Code));
                    }
                    else
                    {
                        allRegArticle.Add(currRegArticle);
                    }
                }
            }
            return allRegArticle;
        }
    }
}
