/*
 * Maps the tl_Employee table as an Entity Framework entity keyed by EmployeeNumber, with nullable
 * columns for dates, references, dimensions and pension fields, and an optional link to c_Name
 * through NameID. Properties are virtual so EF6 proxies can lazy-load c_Name and track changes;
 * MaxLength limits are checked when changes are saved.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Fennotor.WorkPlan.Data.EFModels.UniC
{
    [Table("tl_Employee")]
    public class tl_Employee
    {
        /// <summary>
        /// The key is never generated by the database, so EmployeeNumber must be assigned before
        /// insert and must not repeat.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int EmployeeNumber { get; set; }

        public virtual Nullable<System.DateTime> BirthDate { get; set; }

        public virtual Nullable<int> DepartmentRef { get; set; }

        public virtual Nullable<System.DateTime> EndDate { get; set; }

        [MaxLength(10)]
        public virtual string Initials { get; set; }

        public virtual Nullable<int> NameID { get; set; }

        public virtual Nullable<System.DateTime> StartDate { get; set; }

        public virtual Nullable<int> TitleRef { get; set; }

        public virtual Nullable<int> adm_UserRef { get; set; }

        public virtual Nullable<int> joblist_WorkerRef { get; set; }

        public virtual Nullable<int> Work_Percent { get; set; }

        /// <summary>
        /// Nullable&lt;bool&gt; maps to a nullable bit column, giving three states: true, false and
        /// null; dontPayroll behaves the same way.
        /// </summary>
        public virtual Nullable<bool> LockEmployeeToUser { get; set; }

        public virtual Nullable<int> PriceCollectionRef { get; set; }

        [MaxLength(2147483647)]
        public virtual string Kommentar { get; set; }

        [MaxLength(100)]
        public virtual string Web { get; set; }

        public virtual Nullable<int> AntallStemmer { get; set; }

        public virtual Nullable<int> tariff { get; set; }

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

        public virtual Nullable<bool> dontPayroll { get; set; }

        [MaxLength(20)]
        public virtual string SosialSecurityNumber { get; set; }

        [MaxLength(20)]
        public virtual string BancAccount { get; set; }

        public virtual Nullable<int> EmailPaymentDetails { get; set; }

        public virtual Nullable<int> PictureID { get; set; }

        public virtual Nullable<int> PaymentInterval { get; set; }

        public virtual Nullable<int> DefaultOrderNumber { get; set; }

        [MaxLength(255)]
        public virtual string RFID { get; set; }

        [MaxLength(255)]
        public virtual string PID { get; set; }

        public virtual Nullable<int> OTP_StatusPension { get; set; }

        public virtual Nullable<int> OTP_Active { get; set; }

        /// <summary>
        /// OTP_HoursPerYear is a double while OTP_Prepaid below is a decimal, so hours carry binary
        /// floating-point rounding and the prepaid amount does not.
        /// </summary>
        public virtual Nullable<double> OTP_HoursPerYear { get; set; }

        public virtual Nullable<decimal> OTP_Prepaid { get; set; }

        public virtual Nullable<int> OTP_DisabilityPrc { get; set; }

        [MaxLength(10)]
        public virtual string NaturalizedCountryCode { get; set; }

        public virtual Nullable<int> OTP_PensionAge { get; set; }

        public virtual Nullable<int> OTP_AFP { get; set; }

        public virtual Nullable<System.DateTime> OTP_Startdate { get; set; }

        public virtual Nullable<System.DateTime> OTP_EndDate { get; set; }

        [MaxLength(30)]
        public virtual string OTP_QuitReason { get; set; }

        public virtual Nullable<int> DefaultActivityType { get; set; }

        /// <summary>
        /// BrthDate and BirthDate are separate properties, so each maps to its own column and this
        /// class does not keep them in step.
        /// </summary>
        public virtual Nullable<System.DateTime> BrthDate { get; set; }

        public virtual Nullable<System.DateTime> LastEdit { get; set; }

        /// <summary>
        /// ExcludeFromPublishing is a Nullable&lt;short&gt;, read as a small integer rather than a
        /// bool.
        /// </summary>
        public virtual Nullable<short> ExcludeFromPublishing { get; set; }

        /// <summary>
        /// ForeignKey ties this navigation to NameID; since NameID is nullable the relationship is
        /// optional, and c_Name is null whenever NameID is null.
        /// </summary>
        [ForeignKey("NameID")]
        public virtual c_Name c_Name { get; set; }
    }
}
