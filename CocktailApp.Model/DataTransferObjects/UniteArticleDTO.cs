/*
 * Carries one article unit record, mapping its members to short JSON keys through Newtonsoft
 * attributes and offering a copy constructor that fills a new instance from any IUniteArticle.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;
using SQLite;
using System;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// OptIn makes Newtonsoft read and write only members marked with JsonProperty; every property
    /// here is marked, so all seven travel in JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class UniteArticleDTO : DTOBase, IUniteArticle
    {
        public UniteArticleDTO() { }
        /// <summary>
        /// Copies each IUniteArticle member one by one; a null argument throws on the first member
        /// read.
        /// </summary>
        public UniteArticleDTO(IUniteArticle uniteArticle) 
        {
            Code = uniteArticle.Code;
            CodeUniteArticle = uniteArticle.CodeUniteArticle;
            Libelle = uniteArticle.Libelle;
            LibelleCourt = uniteArticle.LibelleCourt;
            Ordre = uniteArticle.Ordre;
            Type = uniteArticle.Type;
            CalculPrepa = uniteArticle.CalculPrepa;
        }
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("unicode")]
        public string CodeUniteArticle { get; set; }
        [JsonProperty("unilibe")]
        public string Libelle { get; set; }
        [JsonProperty("unilibc")]
        public string LibelleCourt { get; set; }
        [JsonProperty("uniordr")]
        public int Ordre { get; set; }
        [JsonProperty("unitype")]
        public int Type { get; set; }
        [JsonProperty("unibchcal")]
        public string CalculPrepa { get; set; }
     }
}
