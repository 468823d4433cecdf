/*
 * A staging copy of a work plan. It has the same columns as WorkPlan but lacks StartDate, EndDate,
 * Created and LastEdit, and it adds Import_Status and WorkPlanRef. Its rows hang off it through
 * Import_WorkPlanRow.Import_WorkPlanRef.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Import_WorkPlan {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id { get; set; }

        public virtual int Type { get; set; }

        public virtual int AdmUserRef { get; set; }

        [MaxLength(200)]
        public virtual string Description { get; set; }

        public virtual int OrderRef { get; set; }

        public virtual int EmployeeRef { get; set; }

        /// <summary>
        /// The zero defaults on the reference and Dim columns fill only inserts that leave the
        /// column out; EF always writes the int, which is 0 when unset anyway.
        /// </summary>
        [SqlDefaultValue("0")]
        public virtual int CustomerRef { get; set; }

        [SqlDefaultValue("0")]
        public virtual int HourActivityRef { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim1 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim2 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim3 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim4 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim5 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim6 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim7 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim8 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim9 { get; set; }

        [SqlDefaultValue("0")]
        public virtual int Dim10 { get; set; }
        /// <summary>
        /// Null fails EF validation while an empty string passes, and SQL fills '' when an insert
        /// omits the column.
        /// </summary>
        [Required(AllowEmptyStrings = true), MaxLength(100), SqlDefaultValue("''")]
        public virtual string Reference { get; set; }

        /// <summary>
        /// 0 both as the unset int and as the column default.
        /// </summary>
        [SqlDefaultValue("0")]
        public virtual int Import_Status { get; set; }

        /// <summary>
        /// Set by usp_Import_WorkPlan to the plan it created.
        /// </summary>
        public virtual int? WorkPlanRef { get; set; }

        public virtual ICollection<Import_WorkPlanRow> Rows { get; set; }
    }
}
