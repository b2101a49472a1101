/*
 * Wraps an article record as a bindable view-model. The copy constructor takes its fields from an
 * IArticle, and each setter raises change notifications for itself and for the derived properties
 * that read it. Derived properties turn those fields into display groups, per-unit prices and tax
 * amounts. Others query the profile database through the business models, either on every read
 * (family, unit labels, basket lines) or once, caching a non-null result (picture bytes, promotion
 * record, specification, hashtags). PrixVenteHT and PrixVenteTTC are not copied, so they must be
 * set separately before the price and tax properties reflect a price. Images fall back from
 * article to family to family group.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Common.Extensions;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Services;
using CocktailApp.ViewModels;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace CocktailApp.ViewModelWrappers
{
    /// <summary>
    /// Holds every IArticle member in a backing field whose setter notifies bindings, plus computed
    /// members used for grouping, pricing and display that are not part of the copied record.
    /// </summary>
    public class ArticleViewModelWrapper : BaseViewModel, IArticle
    {
        /// <summary>
        /// Leaves every field at its default (zero, null or false); callers set properties one by
        /// one, and each assignment raises its notifications.
        /// </summary>
        public ArticleViewModelWrapper()
        {
        }

        /// <summary>
        /// Copies each IArticle value through the public setters, so every assignment also raises
        /// change notifications for the derived properties. PrixVenteHT, PrixVenteTTC and the two
        /// promotion flags are not read from the source and keep their defaults until assigned.
        /// Code is set first; its notifications cause bound views to query the basket and promotion
        /// tables for that code before the rest of the fields arrive.
        /// </summary>
        public ArticleViewModelWrapper(IArticle article)
        {
            Code = article.Code;
            Designation = article.Designation;
            DesignationComplementaire = article.DesignationComplementaire;
            CodeRegroupementFamille = article.CodeRegroupementFamille;
            CodeFamille = article.CodeFamille;
            UniteConso = article.UniteConso;
            CdtUniteConso = article.CdtUniteConso;
            PrixEmballageUniteConso = article.PrixEmballageUniteConso;
            NombreEmballagePaletteUniteConso = article.NombreEmballagePaletteUniteConso;
            UniteVente = article.UniteVente;
            CdtUniteVente = article.CdtUniteVente;
            PrixEmballageUniteVente = article.PrixEmballageUniteVente;
            NombreEmballagePaletteUniteVente = article.NombreEmballagePaletteUniteVente;
            UnitePalette = article.UnitePalette;
            CdtUnitePalette = article.CdtUnitePalette;
            PrixEmballageUnitePalette = article.PrixEmballageUnitePalette;
            NombreEmballagePaletteUnitePalette = article.NombreEmballagePaletteUnitePalette;
            UniteDivers1 = article.UniteDivers1;
            CdtUniteDivers1 = article.CdtUniteDivers1;
            PrixEmballageUniteDivers1 = article.PrixEmballageUniteDivers1;
            NombreEmballagePaletteUniteDivers1 = article.NombreEmballagePaletteUniteDivers1;
            UniteDivers2 = article.UniteDivers2;
            CdtUniteDivers2 = article.CdtUniteDivers2;
            PrixEmballageUniteDivers2 = article.PrixEmballageUniteDivers2;
            NombreEmballagePaletteUniteDivers2 = article.NombreEmballagePaletteUniteDivers2;
            CodeTva = article.CodeTva;
            TauxTva = article.TauxTva;
            Contenance = article.Contenance;
            VolumeAlcool = article.VolumeAlcool;
            CodeCouleur = article.CodeCouleur;
            LibelleCouleur = article.LibelleCouleur;
            LibelleNatureAppellation = article.LibelleNatureAppellation;
            LibelleCategorie = article.LibelleCategorie;
            LibelleOrigine = article.LibelleOrigine;
            IdPlateforme = article.IdPlateforme;
            Statut = article.Statut;
            MontantDroitsInclus = article.MontantDroitsInclus;
            MontantDroitsExclus = article.MontantDroitsExclus;
            MontantVignetteSS = article.MontantVignetteSS;
            TypeRegie = article.TypeRegie;
            AnneeMillesime = article.AnneeMillesime;
            CodeRegroupementBoissons = article.CodeRegroupementBoissons;
            CodeFournisseur = article.CodeFournisseur;
            MotDirecteur = article.MotDirecteur;
        }

        /// <summary>
        /// Article code, the key used by every database lookup in this class (picture, basket
        /// lines, promotion, specification).
        /// </summary>
        int _Code;

        public int Code
        {
            get => _Code;
            // Besides Code itself, raises changes for each property whose value is looked up by
            // Code, so bound views re-query basket state and promotion grouping when the code
            // changes.
            set
            {
                _Code = value;
                RaisePropertyChanged(nameof(Code));
                RaisePropertyChanged(nameof(IsInPanier));
                RaisePropertyChanged(nameof(ArticlePanier));
                RaisePropertyChanged(nameof(MiseEnAvantArticle));
                RaisePropertyChanged(nameof(IsMisEnAvantArticle));
                RaisePropertyChanged(nameof(GroupedIsMisEnAvantArticle));
            }
        }

        string _Designation;

        public string Designation
        {
            get => _Designation;
            set
            {
                _Designation = value;
                RaisePropertyChanged(nameof(Designation));
            }
        }

        string _DesignationComplementaire;

        public string DesignationComplementaire
        {
            get => _DesignationComplementaire;
            set
            {
                _DesignationComplementaire = value;
                RaisePropertyChanged(nameof(DesignationComplementaire));
            }
        }

        int _CodeRegroupementFamille;

        /// <summary>
        /// Key of the family group; RegroupementFamille loads its record from the database each
        /// time it is read.
        /// </summary>
        public int CodeRegroupementFamille
        {
            get => _CodeRegroupementFamille;
            // Also notifies RegroupementFamille, whose wrapper is rebuilt from this code on the
            // next read.
            set
            {
                _CodeRegroupementFamille = value;
                RaisePropertyChanged(nameof(CodeRegroupementFamille));
                RaisePropertyChanged(nameof(RegroupementFamille));
            }
        }

        int _CodeFamille;

        public int CodeFamille
        {
            get => _CodeFamille;
            // Also notifies Famille, which PictureStream uses as its first image fallback.
            set
            {
                _CodeFamille = value;
                RaisePropertyChanged(nameof(CodeFamille));
                RaisePropertyChanged(nameof(Famille));
            }
        }

        string _UniteConso;

        public string UniteConso
        {
            get => _UniteConso;
            // The unit code is only a key; LibelleUniteConso turns it into a label by looking up
            // the unit table, so that label is notified here too.
            set
            {
                _UniteConso = value;
                RaisePropertyChanged(nameof(UniteConso));
                RaisePropertyChanged(nameof(LibelleUniteConso));
            }
        }

        int _CdtUniteConso;

        /// <summary>
        /// Number of base units in one consumption unit; the ...UniteConso amounts multiply
        /// per-unit values by it, and ArticlePanier divides the basket total by it as its last
        /// conversion attempt.
        /// </summary>
        public int CdtUniteConso
        {
            get => _CdtUniteConso;
            set
            {
                _CdtUniteConso = value;
                RaisePropertyChanged(nameof(CdtUniteConso));
            }
        }

        decimal _PrixEmballageUniteConso;

        public decimal PrixEmballageUniteConso
        {
            get => _PrixEmballageUniteConso;
            set
            {
                _PrixEmballageUniteConso = value;
                RaisePropertyChanged(nameof(PrixEmballageUniteConso));
            }
        }

        decimal _NombreEmballagePaletteUniteConso;

        public decimal NombreEmballagePaletteUniteConso
        {
            get => _NombreEmballagePaletteUniteConso;
            set
            {
                _NombreEmballagePaletteUniteConso = value;
                RaisePropertyChanged(nameof(NombreEmballagePaletteUniteConso));
            }
        }

        string _UniteVente;

        public string UniteVente
        {
            get => _UniteVente;
            set
            {
                _UniteVente = value;
                RaisePropertyChanged(nameof(UniteVente));
                RaisePropertyChanged(nameof(LibelleUniteVente));
            }
        }

        int _CdtUniteVente;

        /// <summary>
        /// Number of base units in one sales unit, used as the multiplier for every ...UniteVente
        /// amount and as the second divisor tried by ArticlePanier.
        /// </summary>
        public int CdtUniteVente
        {
            get => _CdtUniteVente;
            set
            {
                _CdtUniteVente = value;
                RaisePropertyChanged(nameof(CdtUniteVente));
            }
        }

        decimal _PrixEmballageUniteVente;

        public decimal PrixEmballageUniteVente
        {
            get => _PrixEmballageUniteVente;
            set
            {
                _PrixEmballageUniteVente = value;
                RaisePropertyChanged(nameof(PrixEmballageUniteVente));
            }
        }

        decimal _NombreEmballagePaletteUniteVente;

        public decimal NombreEmballagePaletteUniteVente
        {
            get => _NombreEmballagePaletteUniteVente;
            set
            {
                _NombreEmballagePaletteUniteVente = value;
                RaisePropertyChanged(nameof(NombreEmballagePaletteUniteVente));
            }
        }

        string _UnitePalette;

        public string UnitePalette
        {
            get => _UnitePalette;
            set
            {
                _UnitePalette = value;
                RaisePropertyChanged(nameof(UnitePalette));
                RaisePropertyChanged(nameof(LibelleUnitePalette));
            }
        }

        int _CdtUnitePalette;

        /// <summary>
        /// Number of base units per pallet. ArticlePanier only tries a pallet conversion when this
        /// is greater than zero.
        /// </summary>
        public int CdtUnitePalette
        {
            get => _CdtUnitePalette;
            set
            {
                _CdtUnitePalette = value;
                RaisePropertyChanged(nameof(CdtUnitePalette));
            }
        }

        decimal _PrixEmballageUnitePalette;

        public decimal PrixEmballageUnitePalette
        {
            get => _PrixEmballageUnitePalette;
            set
            {
                _PrixEmballageUnitePalette = value;
                RaisePropertyChanged(nameof(PrixEmballageUnitePalette));
            }
        }

        decimal _NombreEmballagePaletteUnitePalette;

        public decimal NombreEmballagePaletteUnitePalette
        {
            get => _NombreEmballagePaletteUnitePalette;
            set
            {
                _NombreEmballagePaletteUnitePalette = value;
                RaisePropertyChanged(nameof(NombreEmballagePaletteUnitePalette));
            }
        }

        string _UniteDivers1;

        public string UniteDivers1
        {
            get => _UniteDivers1;
            set
            {
                _UniteDivers1 = value;
                RaisePropertyChanged(nameof(UniteDivers1));
                RaisePropertyChanged(nameof(LibelleUniteDivers1));
            }
        }

        int _CdtUniteDivers1;

        public int CdtUniteDivers1
        {
            get => _CdtUniteDivers1;
            set
            {
                _CdtUniteDivers1 = value;
                RaisePropertyChanged(nameof(CdtUniteDivers1));
            }
        }

        decimal _PrixEmballageUniteDivers1;

        public decimal PrixEmballageUniteDivers1
        {
            get => _PrixEmballageUniteDivers1;
            set
            {
                _PrixEmballageUniteDivers1 = value;
                RaisePropertyChanged(nameof(PrixEmballageUniteDivers1));
            }
        }

        decimal _NombreEmballagePaletteUniteDivers1;

        public decimal NombreEmballagePaletteUniteDivers1
        {
            get => _NombreEmballagePaletteUniteDivers1;
            set
            {
                _NombreEmballagePaletteUniteDivers1 = value;
                RaisePropertyChanged(nameof(NombreEmballagePaletteUniteDivers1));
            }
        }

        string _UniteDivers2;

        public string UniteDivers2
        {
            get => _UniteDivers2;
            set
            {
                _UniteDivers2 = value;
                RaisePropertyChanged(nameof(UniteDivers2));
                RaisePropertyChanged(nameof(LibelleUniteDivers2));
            }
        }

        int _CdtUniteDivers2;

        public int CdtUniteDivers2
        {
            get => _CdtUniteDivers2;
            set
            {
                _CdtUniteDivers2 = value;
                RaisePropertyChanged(nameof(CdtUniteDivers2));
            }
        }

        decimal _PrixEmballageUniteDivers2;

        public decimal PrixEmballageUniteDivers2
        {
            get => _PrixEmballageUniteDivers2;
            set
            {
                _PrixEmballageUniteDivers2 = value;
                RaisePropertyChanged(nameof(PrixEmballageUniteDivers2));
            }
        }

        decimal _NombreEmballagePaletteUniteDivers2;

        public decimal NombreEmballagePaletteUniteDivers2
        {
            get => _NombreEmballagePaletteUniteDivers2;
            set
            {
                _NombreEmballagePaletteUniteDivers2 = value;
                RaisePropertyChanged(nameof(NombreEmballagePaletteUniteDivers2));
            }
        }

        string _CodeTva;

        public string CodeTva
        {
            get => _CodeTva;
            set
            {
                _CodeTva = value;
                RaisePropertyChanged(nameof(CodeTva));
            }
        }

        decimal _TauxTva;

        /// <summary>
        /// Rate as a percentage: MontantTVA divides by 100, so 20 means 20 %.
        /// </summary>
        public decimal TauxTva
        {
            get => _TauxTva;
            set
            {
                _TauxTva = value;
                RaisePropertyChanged(nameof(TauxTva));
            }
        }

        decimal _Contenance;

        public decimal Contenance
        {
            get => _Contenance;
            // GroupedContenance formats this value, so it is notified alongside.
            set
            {
                _Contenance = value;
                RaisePropertyChanged(nameof(Contenance));
                RaisePropertyChanged(nameof(GroupedContenance));
            }
        }

        decimal _VolumeAlcool;

        public decimal VolumeAlcool
        {
            get => _VolumeAlcool;
            // GroupedVolumeAlcool reads this value, so it is notified alongside; zero shows as
            // "N/A".
            set
            {
                _VolumeAlcool = value;
                RaisePropertyChanged(nameof(VolumeAlcool));
                RaisePropertyChanged(nameof(GroupedVolumeAlcool));
            }
        }

        int _CodeCouleur;

        public int CodeCouleur
        {
            get => _CodeCouleur;
            set
            {
                _CodeCouleur = value;
                RaisePropertyChanged(nameof(CodeCouleur));
            }
        }

        string _LibelleCouleur;

        public string LibelleCouleur
        {
            get => _LibelleCouleur;
            set
            {
                _LibelleCouleur = value;
                RaisePropertyChanged(nameof(LibelleCouleur));
            }
        }

        string _LibelleNatureAppellation;

        public string LibelleNatureAppellation
        {
            get => _LibelleNatureAppellation;
            set
            {
                _LibelleNatureAppellation = value;
                RaisePropertyChanged(nameof(LibelleNatureAppellation));
            }
        }

        string _LibelleCategorie;

        public string LibelleCategorie
        {
            get => _LibelleCategorie;
            set
            {
                _LibelleCategorie = value;
                RaisePropertyChanged(nameof(LibelleCategorie));
            }
        }

        string _LibelleOrigine;

        public string LibelleOrigine
        {
            get => _LibelleOrigine;
            set
            {
                _LibelleOrigine = value;
                RaisePropertyChanged(nameof(LibelleOrigine));
            }
        }

        long _IdPlateforme;

        public long IdPlateforme
        {
            get => _IdPlateforme;
            set
            {
                _IdPlateforme = value;
                RaisePropertyChanged(nameof(IdPlateforme));
            }
        }

        string _Statut;

        public string Statut
        {
            get => _Statut;
            set
            {
                _Statut = value;
                RaisePropertyChanged(nameof(Statut));
            }
        }

        /// <summary>
        /// Per-base-unit price excluding tax. It is not copied by the IArticle constructor and must
        /// be assigned afterwards.
        /// </summary>
        decimal _PrixVenteHT;

        public decimal PrixVenteHT
        {
            get => _PrixVenteHT;
            // Every property computed from the excluding-tax price is notified: the price band,
            // the tax amount, the per-unit totals, HasMontant and the integer/fraction splits used
            // for display.
            set
            {
                _PrixVenteHT = value;
                RaisePropertyChanged(nameof(PrixVenteHT));
                RaisePropertyChanged(nameof(GroupedPrix));
                RaisePropertyChanged(nameof(MontantTVA));

                RaisePropertyChanged(nameof(PrixVenteHTUniteConso));
                RaisePropertyChanged(nameof(MontantTVAUniteConso));

                RaisePropertyChanged(nameof(PrixVenteHTUniteVente));
                RaisePropertyChanged(nameof(MontantTVAUniteVente));

                RaisePropertyChanged(nameof(HasMontant));

                RaisePropertyChanged(nameof(PrixVenteHTEntier));
                RaisePropertyChanged(nameof(PrixVenteHTDecimal));
                RaisePropertyChanged(nameof(PrixVenteHTEntierUniteVente));
                RaisePropertyChanged(nameof(PrixVenteHTDecimalUniteVente));
            }
        }

        decimal _PrixVenteTTC;

        /// <summary>
        /// Per-base-unit price including tax; like PrixVenteHT it is assigned separately from the
        /// IArticle copy.
        /// </summary>
        public decimal PrixVenteTTC
        {
            get => _PrixVenteTTC;
            // Notifies the per-unit totals and integer/fraction splits derived from the
            // tax-inclusive price. MontantTVA is not among them because it is computed from
            // PrixVenteHT, not from this value.
            set
            {
                _PrixVenteTTC = value;
                RaisePropertyChanged(nameof(PrixVenteTTC));

                RaisePropertyChanged(nameof(PrixVenteTTCUniteConso));
                RaisePropertyChanged(nameof(PrixVenteTTCUniteVente));

                RaisePropertyChanged(nameof(PrixVenteTTCEntier));
                RaisePropertyChanged(nameof(PrixVenteTTCDecimal));
                RaisePropertyChanged(nameof(PrixVenteTTCEntierUniteVente));
                RaisePropertyChanged(nameof(PrixVenteTTCDecimalUniteVente));
            }
        }

        decimal _MontantDroitsInclus;

        public decimal MontantDroitsInclus
        {
            get => _MontantDroitsInclus;
            set
            {
                _MontantDroitsInclus = value;
                RaisePropertyChanged(nameof(MontantDroitsInclus));
            }
        }

        decimal _MontantDroitsExclus;

        public decimal MontantDroitsExclus
        {
            get => _MontantDroitsExclus;
            set
            {
                _MontantDroitsExclus = value;
                RaisePropertyChanged(nameof(MontantDroitsExclus));
            }
        }

        decimal _MontantVignetteSS;

        public decimal MontantVignetteSS
        {
            get => _MontantVignetteSS;
            set
            {
                _MontantVignetteSS = value;
                RaisePropertyChanged(nameof(MontantVignetteSS));
            }
        }

        string _TypeRegie;

        public string TypeRegie
        {
            get => _TypeRegie;
            set
            {
                _TypeRegie = value;
                RaisePropertyChanged(nameof(TypeRegie));
            }
        }

        int _AnneeMillesime;

        public int AnneeMillesime
        {
            get => _AnneeMillesime;
            set
            {
                _AnneeMillesime = value;
                RaisePropertyChanged(nameof(AnneeMillesime));
            }
        }

        int _CodeRegroupementBoissons;

        public int CodeRegroupementBoissons
        {
            get => _CodeRegroupementBoissons;
            set
            {
                _CodeRegroupementBoissons = value;
                RaisePropertyChanged(nameof(CodeRegroupementBoissons));
            }
        }

        int _CodeFournisseur;

        public int CodeFournisseur
        {
            get => _CodeFournisseur;
            set
            {
                _CodeFournisseur = value;
                RaisePropertyChanged(nameof(CodeFournisseur));
            }
        }

        string _MotDirecteur;

        public string MotDirecteur
        {
            get => _MotDirecteur;
            set
            {
                _MotDirecteur = value;
                RaisePropertyChanged(nameof(MotDirecteur));
            }
        }

        /// <summary>
        /// Builds a new wrapper from a fresh database read on every access, using the profile
        /// database file and CodeRegroupementFamille; nothing is cached here.
        /// </summary>
        public RegroupementFamilleViewModelWrapper RegroupementFamille => new RegroupementFamilleViewModelWrapper(RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), CodeRegroupementFamille));

        /// <summary>
        /// Same as RegroupementFamille: a new database read and wrapper on each access.
        /// PictureStream may read it twice in one call.
        /// </summary>
        public FamilleViewModelWrapper Famille => new FamilleViewModelWrapper(FamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), CodeFamille));

        /// <summary>
        /// Cached picture bytes. Null means either not loaded yet or no usable image, so a missing
        /// image is looked up again on each read.
        /// </summary>
        byte[] _PictureData;

        public byte[] PictureData
        {
            // Loads the first image (order 1) of type "ARTICLE" for this Code, and only when its
            // lowercased extension is a key of AppConstants.ImageMimeTypes. The file path is the
            // profile picture folder, an "article" subfolder, then the image code and its
            // extension joined with a dot, using the platform separator. Any exception during
            // lookup or file read leaves the value null.
            get
            {
                if (_PictureData == null)
                {
                    try
                    {
                        ImageEntity imageArticle = ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(AppEnvironment.Instance.GetProfileDatabaseFile(), "ARTICLE", Code, 1);

                        if (imageArticle != null)
                            if (AppConstants.ImageMimeTypes.ContainsKey(imageArticle.Extension.ToLower()))
                                _PictureData = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFile(AppEnvironment.Instance.GetProfilePictureFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "article" + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + imageArticle.Code.ToString() + "." + imageArticle.Extension);
                    }
                    catch (Exception)
                    {
                        _PictureData = null;
                    }
                }
                return _PictureData;
            }
            // Replaces the bytes directly, for example with a picture obtained elsewhere, and
            // clears the stream field so PictureStream is rebuilt from the new data.
            set
            {
                _PictureData = value;
                RaisePropertyChanged(nameof(PictureData));

                _PictureStream = null;
                RaisePropertyChanged(nameof(PictureStream));
            }
        }

        /// <summary>
        /// Last ImageSource handed out for this article's own bytes; the getter rebuilds it on
        /// every read rather than returning it.
        /// </summary>
        object _PictureStream;

        public object PictureStream
        {
            // Picks the first available image: the article's own bytes, then the family's stream,
            // then the family group's stream. For an article picture, ImageSource.FromStream gets
            // a factory that opens a new MemoryStream over the bytes each time it is invoked, so
            // the source can be read repeatedly.
            get
            {
                if (PictureData == null &&
                    Famille.PictureData == null)
                    return RegroupementFamille.PictureStream;

                if (PictureData == null)
                    return Famille.PictureStream;

                _PictureStream = ImageSource.FromStream(() => new MemoryStream(PictureData));

                return _PictureStream;
            }
        }

        /// <summary>
        /// Prefers the first commercial name from the article specification when it is present and
        /// not blank; otherwise falls back to Designation.
        /// </summary>
        public string DesignationAffichee
        {
            get
            {
                if (ArticleSpecification != null && !string.IsNullOrWhiteSpace(ArticleSpecification.DesignationCommerciale1))
                    return ArticleSpecification.DesignationCommerciale1;

                return Designation;
            }
        }

        /// <summary>
        /// Same rule as DesignationAffichee, using the second commercial name and
        /// DesignationComplementaire.
        /// </summary>
        public string DesignationComplementaireAffichee
        {
            get
            {
                if (ArticleSpecification != null && !string.IsNullOrWhiteSpace(ArticleSpecification.DesignationCommerciale2))
                    return ArticleSpecification.DesignationCommerciale2;

                return DesignationComplementaire;
            }
        }

        /// <summary>
        /// Computed from the displayed name, not from Designation, so a specification's commercial
        /// name changes both sorting keys and grouping letters.
        /// </summary>
        public string NormalizedDesignation => DesignationAffichee.RemoveDiacritics().ToLower();

        public string NormalizedDesignationComplementaire => DesignationComplementaireAffichee.RemoveDiacritics().ToLower();

        /// <summary>
        /// Returns the uppercased first character when it is an ASCII letter, "?" when the
        /// normalized name is blank, and "#" for anything else. For example "mojito" gives "M" and
        /// "7 up" gives "#".
        /// </summary>
        public string GroupedDesignation
        {
            get
            {
                if (string.IsNullOrWhiteSpace(NormalizedDesignation) ||
                    NormalizedDesignation.Length == 0)
                    return "?";

                if (Regex.IsMatch(NormalizedDesignation.ToUpper()[0].ToString(), "[a-zA-Z]"))
                    return NormalizedDesignation.ToUpper()[0].ToString();

                return "#";
            }
        }

        /// <summary>
        /// Sorts PrixVenteHT into half-open bands with the upper bound excluded: 4.99 gives "0 à 5
        /// €", 5 gives "5 à 10 €", and 200 or more gives "+200 €". Zero and negative prices fall in
        /// the first band.
        /// </summary>
        public string GroupedPrix
        {
            get
            {
                if (PrixVenteHT < 5)
                    return "0 à 5 €";
                if (PrixVenteHT >= 5 && PrixVenteHT < 10)
                    return "5 à 10 €";
                if (PrixVenteHT >= 10 && PrixVenteHT < 20)
                    return "10 à 20 €";
                if (PrixVenteHT >= 20 && PrixVenteHT < 50)
                    return "20 à 50 €";
                if (PrixVenteHT >= 50 && PrixVenteHT < 100)
                    return "50 à 100 €";
                if (PrixVenteHT >= 100 && PrixVenteHT < 200)
                    return "100 à 200 €";
                return "+200 €";
            }
        }

        /// <summary>
        /// Zero is treated as no alcohol value. Other values use one decimal digit and the current
        /// culture's decimal separator, so 12.5 shows as "12,5 %" under a comma-decimal culture.
        /// </summary>
        public string GroupedVolumeAlcool
        {
            get
            {
                if (VolumeAlcool == 0)
                    return "N/A";

                return string.Format(CultureInfo.CurrentCulture, "{0:0.0} %", VolumeAlcool);
            }
        }

        /// <summary>
        /// Format "0.0#" keeps at least one and at most two decimals: 1 shows as "1.0 L" and 0.75
        /// as "0.75 L" in a period-decimal culture.
        /// </summary>
        public string GroupedContenance => string.Format(CultureInfo.CurrentCulture, "{0:0.0#} L", Contenance);

        /// <summary>
        /// Trims before testing so a whitespace-only or null colour maps to "AUCUNE"; other colours
        /// are compared as trimmed uppercase text, so "rouge " and "Rouge" land in the same group.
        /// </summary>
        public string GroupedCouleur
        {
            get
            {
                if (string.IsNullOrWhiteSpace(LibelleCouleur?.Trim()))
                    return "AUCUNE";

                return LibelleCouleur.Trim().ToUpper();
            }
        }

        /// <summary>
        /// A vintage of zero means none and maps to "AUCUN"; otherwise the year is printed as a
        /// plain integer, e.g. 2015 gives "2015".
        /// </summary>
        public string GroupedAnneeMillesime
        {
            get
            {
                if (AnneeMillesime == 0)
                    return "AUCUN";

                return $"{AnneeMillesime:0}";
            }
        }

        /// <summary>
        /// Tax is applied to the excluding-tax price plus excluded duties plus the social-security
        /// stamp amount. For example, PrixVenteHT 10, MontantDroitsExclus 2, MontantVignetteSS 0.5
        /// and TauxTva 20 give (12.5 × 20) / 100 = 2.5.
        /// </summary>
        public decimal MontantTVA => (PrixVenteHT + MontantDroitsExclus + MontantVignetteSS) * TauxTva / 100;

        /// <summary>
        /// The ...UniteConso and ...UniteVente amounts multiply a per-base-unit value by the unit's
        /// conditionnement; for example, PrixVenteHT 1.20 with CdtUniteVente 6 gives 7.20 per sales
        /// unit.
        /// </summary>
        public decimal PrixVenteHTUniteConso => PrixVenteHT * CdtUniteConso;

        public decimal MontantVignetteSSUniteConso => MontantVignetteSS * CdtUniteConso;

        public decimal MontantTVAUniteConso => MontantTVA * CdtUniteConso;

        public decimal PrixVenteTTCUniteConso => PrixVenteTTC * CdtUniteConso;

        public decimal MontantDroitsInclusUniteConso => MontantDroitsInclus * CdtUniteConso;

        public decimal MontantDroitsExclusUniteConso => MontantDroitsExclus * CdtUniteConso;

        public decimal PrixVenteHTUniteVente => PrixVenteHT * CdtUniteVente;

        public decimal MontantVignetteSSUniteVente => MontantVignetteSS * CdtUniteVente;

        public decimal MontantTVAUniteVente => MontantTVA * CdtUniteVente;

        public decimal PrixVenteTTCUniteVente => PrixVenteTTC * CdtUniteVente;

        public decimal MontantDroitsInclusUniteVente => MontantDroitsInclus * CdtUniteVente;

        public decimal MontantDroitsExclusUniteVente => MontantDroitsExclus * CdtUniteVente;

        /// <summary>
        /// True for any non-zero excluding-tax price, negative included; an article whose price was
        /// never assigned reports false.
        /// </summary>
        public bool HasMontant
        {
            get
            {
                if (PrixVenteHT != 00)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Integer and fractional parts of the price, used for split display. Math.Truncate rounds
        /// toward zero, so 12.34 gives 12 and 0.34, and -12.34 gives -12 and -0.34.
        /// </summary>
        public decimal PrixVenteHTEntier => Math.Truncate(PrixVenteHT);

        public decimal PrixVenteHTDecimal => PrixVenteHT - Math.Truncate(PrixVenteHT);

        public decimal PrixVenteTTCEntier => Math.Truncate(PrixVenteTTC);

        public decimal PrixVenteTTCDecimal => PrixVenteTTC - Math.Truncate(PrixVenteTTC);

        /// <summary>
        /// Same split applied to the sales-unit total, e.g. 7.20 gives 7 and 0.20.
        /// </summary>
        public decimal PrixVenteHTEntierUniteVente => Math.Truncate(PrixVenteHTUniteVente);

        public decimal PrixVenteHTDecimalUniteVente => PrixVenteHTUniteVente - Math.Truncate(PrixVenteHTUniteVente);

        public decimal PrixVenteTTCEntierUniteVente => Math.Truncate(PrixVenteTTCUniteVente);

        public decimal PrixVenteTTCDecimalUniteVente => PrixVenteTTCUniteVente - Math.Truncate(PrixVenteTTCUniteVente);

        /// <summary>
        /// Each unit label comes from a fresh database lookup by unit code on every read, and is
        /// null when no unit matches the code.
        /// </summary>
        public string LibelleUniteConso => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteConso)?.Libelle;

        public string LibelleUniteVente => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteVente)?.Libelle;

        public string LibelleUnitePalette => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UnitePalette)?.Libelle;

        public string LibelleUniteDivers1 => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteDivers1)?.Libelle;

        public string LibelleUniteDivers2 => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteDivers2)?.Libelle;

        /// <summary>
        /// Rewritten on every read of IsInPanier.
        /// </summary>
        bool? _IsInPanier;

        public bool IsInPanier
        {
            // Queries the basket lines for this Code on each read; true when at least one line
            // exists.
            get
            {
                if (ArticlePanierBusinessModel.GetAllByCodeArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), Code).Any())
                    _IsInPanier = true;
                else
                    _IsInPanier = false;

                return _IsInPanier.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Builds a summary basket line expressing the article's total basket quantity in the
        /// largest unit that divides it exactly. It starts at quantity 0 in the sales unit.
        /// </summary>
        public IArticlePanier ArticlePanier
        {
            get
            {
                ArticlePanierViewModelWrapper articlePanier = new ArticlePanierViewModelWrapper
                {
                    Ligne = 0,
                    CodeArticle = Code,
                    Quantite = 0,
                    Conditionnement = CdtUniteVente,
                    Unite = UniteVente
                };

                // reste starts at 1 so the later steps still run when the pallet step is skipped
                // because CdtUnitePalette is not positive.
                decimal quantiteArticleEnUV = 0, reste = 1;

                // Converts every basket line to base units by multiplying its quantity by its
                // conditionnement and summing, so lines entered in different units can be
                // combined.
                foreach (ArticlePanierEntity a in ArticlePanierBusinessModel.GetAllByCodeArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), Code))
                {
                    quantiteArticleEnUV += a.Quantite * a.Conditionnement;
                }

                if (CdtUnitePalette > 0)
                {
                    reste = quantiteArticleEnUV % CdtUnitePalette;

                    // With no basket lines the total is 0, which divides evenly, so an empty
                    // basket still reports quantity 0 in the pallet unit whenever CdtUnitePalette
                    // is positive.
                    if (reste == 0)
                    {
                        articlePanier.Quantite = quantiteArticleEnUV / CdtUnitePalette;
                        articlePanier.Conditionnement = CdtUnitePalette;
                        articlePanier.Unite = UnitePalette;
                    }
                }

                if (reste != 0)
                {
                    reste = quantiteArticleEnUV % CdtUniteVente;

                    if (reste == 0)
                    {
                        articlePanier.Quantite = quantiteArticleEnUV / CdtUniteVente;
                        articlePanier.Conditionnement = CdtUniteVente;
                        articlePanier.Unite = UniteVente;
                    }
                }

                // If none of the three conditionnements divides the total, the line keeps its
                // initial quantity 0 in the sales unit.
                if (reste != 0)
                {
                    reste = quantiteArticleEnUV % CdtUniteConso;

                    if (reste == 0)
                    {
                        articlePanier.Quantite = quantiteArticleEnUV / CdtUniteConso;
                        articlePanier.Conditionnement = CdtUniteConso;
                        articlePanier.Unite = UniteConso;
                    }
                }

                return articlePanier;
            }
        }

        /// <summary>
        /// Cached promotion record; only a found record is stored, so an article with none is
        /// looked up again on each read.
        /// </summary>
        MiseEnAvantViewModelWrapper _MiseEnAvantArticle;

        /// <summary>
        /// Looks up a promotion of type "ARTICLE" for this Code that matches the current client's
        /// warehouse, professional category, tariff and client code, so
        /// AppEnvironment.Instance.Client must be set before this is read. Once cached, the record
        /// is returned as-is.
        /// </summary>
        public MiseEnAvantViewModelWrapper MiseEnAvantArticle
        {
            get
            {
                if (_MiseEnAvantArticle == null)
                {
                    MiseEnAvantEntity miseEnAvantArticle = MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClientAndTypeAndCode(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.CodeEntrepot, AppEnvironment.Instance.Client.CodeCategorieProfessionnelle, AppEnvironment.Instance.Client.CodeTarif, AppEnvironment.Instance.Client.Code, "ARTICLE", Code);

                    if (miseEnAvantArticle != null)
                        _MiseEnAvantArticle = new MiseEnAvantViewModelWrapper(miseEnAvantArticle);
                }

                return _MiseEnAvantArticle;
            }
        }

        /// <summary>
        /// True when a promotion record exists for this article and the current client; each call
        /// goes through MiseEnAvantArticle, so it may query the database.
        /// </summary>
        public bool IsMisEnAvantArticle
        {
            get
            {
                if (MiseEnAvantArticle != null)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Puts promoted articles under a single "NOUVEAUTES" heading and groups every other
        /// article by its letter from GroupedDesignation.
        /// </summary>
        public string GroupedIsMisEnAvantArticle
        {
            get
            {
                if (IsMisEnAvantArticle)
                    return "NOUVEAUTES";

                return GroupedDesignation;
            }
        }

        /// <summary>
        /// Plain flag with no derivation here; it stays false unless set from outside.
        /// </summary>
        bool _IsMisEnAvantPromotion;

        public bool IsMisEnAvantPromotion
        {
            get => _IsMisEnAvantPromotion;
            set
            {
                _IsMisEnAvantPromotion = value;
                RaisePropertyChanged(nameof(IsMisEnAvantPromotion));
            }
        }

        bool _IsMisEnAvantRemiseQuantitative;

        public bool IsMisEnAvantRemiseQuantitative
        {
            get => _IsMisEnAvantRemiseQuantitative;
            set
            {
                _IsMisEnAvantRemiseQuantitative = value;
                RaisePropertyChanged(nameof(IsMisEnAvantRemiseQuantitative));
            }
        }

        /// <summary>
        /// Cached specification for this Code; a null result is not cached and is looked up again
        /// on the next read.
        /// </summary>
        IArticleSpecification _ArticleSpecification;

        public IArticleSpecification ArticleSpecification
        {
            // DesignationAffichee, DesignationComplementaireAffichee and Hashtags all read through
            // this getter, so the first of them loads the specification for the others.
            get
            {
                if (_ArticleSpecification == null)
                {
                    _ArticleSpecification = ArticleSpecificationBusinessModel.GetByCodeArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), Code);
                }
                return _ArticleSpecification;
            }
        }

        List<string> _Hashtags;

        /// <summary>
        /// Built once and cached, even when empty. The getter reads ArticleSpecification before
        /// using the backing field so the specification is loaded first. The hashtag text has HTML
        /// entities decoded, then diacritics removed and is lowercased before splitting on
        /// AppConstants.HashtagSeparator; empty pieces are dropped.
        /// </summary>
        public List<string> Hashtags
        {
            get
            {
                if (_Hashtags == null)
                {
                    if (ArticleSpecification != null && !string.IsNullOrWhiteSpace(_ArticleSpecification.Hashtag))
                        _Hashtags = new List<string>(HtmlEntity.DeEntitize(_ArticleSpecification.Hashtag).RemoveDiacritics().ToLower().Split(AppConstants.HashtagSeparator, StringSplitOptions.RemoveEmptyEntries));
                    else
                        _Hashtags = new List<string>();
                }
                return _Hashtags;
            }
        }

        /// <summary>
        /// A null MotDirecteur becomes an empty string before normalizing, so this never returns
        /// null for a missing value.
        /// </summary>
        public string NormalizedMotDirecteur => (MotDirecteur ?? string.Empty).RemoveDiacritics().ToLower();
    }
}
