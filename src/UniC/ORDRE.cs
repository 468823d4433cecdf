/*
 * Maps the ORDRE table as an Entity Framework entity: one row per order, keyed by Ordrenr, with
 * mostly nullable columns and a collection of VARELNORDRE rows linked back through their ORDRE
 * navigation. The properties are virtual so EF6 can create proxies that lazy-load VARELNORDRE and
 * track changes. MaxLength attributes are checked by EF6 validation when changes are saved, so an
 * over-long string fails the save instead of being cut.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Collections.Generic;

namespace Fennotor.WorkPlan.Data.EFModels.UniC
{
    /// <summary>
    /// The Table attribute fixes the table name, so the default convention does not pluralize it.
    /// </summary>
    [Table("ORDRE")]
    public class ORDRE
    {
        /// <summary>
        /// DatabaseGeneratedOption.None means the database assigns no value: Ordrenr must be set
        /// before the entity is added, and two new orders both left at 0 would collide on the key.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int Ordrenr { get; set; }

        /// <summary>
        /// Nullable&lt;int&gt; columns like this one accept null, and a missing value reads back as
        /// null rather than 0.
        /// </summary>
        public virtual Nullable<int> Kundenr { get; set; }

        public virtual Nullable<int> NameID { get; set; }

        [MaxLength(60)]
        public virtual string Kundenavn { get; set; }

        [MaxLength(60)]
        public virtual string Adresse { get; set; }

        [MaxLength(60)]
        public virtual string Adresse2 { get; set; }

        [MaxLength(10)]
        public virtual string Postnr { get; set; }

        [MaxLength(60)]
        public virtual string Poststed { get; set; }

        [MaxLength(10)]
        public virtual string Landkode { get; set; }

        [MaxLength(30)]
        public virtual string Land { get; set; }

        public virtual Nullable<System.DateTime> Ordredato { get; set; }

        public virtual Nullable<System.DateTime> Leveringsdato { get; set; }

        public virtual Nullable<decimal> Avgfritt_grunnlag { get; set; }

        public virtual Nullable<int> Behandlingsregel { get; set; }

        public virtual Nullable<int> Bet_maate { get; set; }

        public virtual Nullable<decimal> Dekningsbidrag { get; set; }

        [MaxLength(50)]
        public virtual string Deres_Ref { get; set; }

        [MaxLength(50)]
        public virtual string Vaar_Ref { get; set; }

        /// <summary>
        /// 2147483647 is int.MaxValue, so this length check never rejects a string in practice; the
        /// same holds for Levering and Internal_comment.
        /// </summary>
        [MaxLength(2147483647)]
        public virtual string Fritekst { get; set; }

        [MaxLength(100)]
        public virtual string Kommentarer { get; set; }

        [MaxLength(2147483647)]
        public virtual string Levering { get; set; }

        public virtual Nullable<decimal> Moms { get; set; }

        public virtual Nullable<decimal> Momsprosent { get; set; }

        public virtual Nullable<decimal> Mvagrunnlag { get; set; }

        public virtual Nullable<decimal> Nettosum { get; set; }

        public virtual Nullable<decimal> Rabatt { get; set; }

        public virtual Nullable<System.DateTime> Registreringsdato { get; set; }

        [MaxLength(60)]
        public virtual string Rekvisisjon { get; set; }

        public virtual Nullable<int> Selgernr1 { get; set; }

        public virtual Nullable<int> Selgernr2 { get; set; }

        public virtual Nullable<int> Spraak { get; set; }

        public virtual Nullable<decimal> Totalsum { get; set; }

        [MaxLength(50)]
        public virtual string Transportmaate { get; set; }

        [MaxLength(40)]
        public virtual string Transport { get; set; }

        public virtual Nullable<int> Transportoer { get; set; }

        public virtual Nullable<int> Status { get; set; }

        public virtual Nullable<int> Type { get; set; }

        public virtual Nullable<int> Valuta { get; set; }

        /// <summary>
        /// dim1 to dim10 are ten independent nullable integer columns with no relationship mapped
        /// to them here.
        /// </summary>
        public virtual Nullable<int> dim1 { get; set; }

        public virtual Nullable<int> dim2 { get; set; }

        public virtual Nullable<int> dim3 { get; set; }

        public virtual Nullable<int> dim4 { get; set; }

        public virtual Nullable<int> dim5 { get; set; }

        public virtual Nullable<int> dim6 { get; set; }

        public virtual Nullable<int> dim7 { get; set; }

        public virtual Nullable<int> dim8 { get; set; }

        public virtual Nullable<int> dim9 { get; set; }

        public virtual Nullable<int> dim10 { get; set; }

        [MaxLength(10)]
        public virtual string ValutaKode { get; set; }

        public virtual Nullable<decimal> ValutaSum { get; set; }

        public virtual Nullable<int> ValutaForced { get; set; }

        public virtual Nullable<decimal> GrlHoy { get; set; }

        public virtual Nullable<decimal> GrlLav { get; set; }

        public virtual Nullable<decimal> MomsHoy { get; set; }

        public virtual Nullable<decimal> MomsLav { get; set; }

        public virtual Nullable<int> PrintStatus { get; set; }

        public virtual Nullable<int> ExportHandTerm { get; set; }

        public virtual Nullable<int> Assigned1 { get; set; }

        public virtual Nullable<int> Assigned2 { get; set; }

        [MaxLength(2147483647)]
        public virtual string Internal_comment { get; set; }

        [MaxLength(50)]
        public virtual string BetBetingelse { get; set; }

        [MaxLength(50)]
        public virtual string LevBetingelse { get; set; }

        [MaxLength(50)]
        public virtual string Signatur { get; set; }

        public virtual Nullable<int> ValgtLagerID { get; set; }

        public virtual Nullable<int> ms_ordretype { get; set; }

        public virtual Nullable<decimal> ms_fastpris { get; set; }

        /// <summary>
        /// ms_avsluttet is a Nullable&lt;short&gt;, so it maps to a smallint column rather than the
        /// int used by the columns around it.
        /// </summary>
        public virtual Nullable<short> ms_avsluttet { get; set; }

        public virtual Nullable<int> MS_PriceCollectionRef { get; set; }

        public virtual Nullable<int> Selgernr3 { get; set; }

        public virtual Nullable<int> Selgernr4 { get; set; }

        public virtual Nullable<int> Selgernr5 { get; set; }

        public virtual Nullable<int> Rabattavtalenr { get; set; }

        public virtual Nullable<int> fraktid { get; set; }

        /// <summary>
        /// finishedDate and LastEdit are plain nullable dates; nothing in this class sets them, so
        /// whatever writes the row decides their values.
        /// </summary>
        public virtual Nullable<System.DateTime> finishedDate { get; set; }

        public virtual Nullable<System.DateTime> LastEdit { get; set; }

        /// <summary>
        /// InverseProperty pairs this collection with the ORDRE navigation on VARELNORDRE, so EF
        /// builds one relationship from both ends instead of two; renaming either side without the
        /// other breaks the mapping.
        /// </summary>
        [InverseProperty("ORDRE")]
        public virtual ICollection<VARELNORDRE> VARELNORDRE { get; set; }
    }
}
