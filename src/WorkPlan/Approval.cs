/*
 * Holds the approval state of one WorkPlanRow and the remarks made on it. The status and flag
 * columns get a SQL default of 0, and LastEdit gets the server's UTC time, but EF writes every
 * property on insert, so these defaults fill only rows inserted without the column.
 */
namespace Fennotor.WorkPlan.Data.EFModels.WorkPlan {
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Approval {
        /// <summary>
        /// The row's own key, shared with the row this approval belongs to.
        /// </summary>
        [Key]
        public virtual int RowId { get; set; }

        [SqlDefaultValue("0")]
        public virtual int CompanyApprovalStatus { get; set; }

        [SqlDefaultValue("0")]
        public virtual int EmployeeApprovalStatus { get; set; }

        [SqlDefaultValue("0")]
        public virtual short IsApproved { get; set; }

        [SqlDefaultValue("0")]
        public virtual short IsConfirmed { get; set; }

        [SqlDefaultValue("GETUTCDATE()")]
        public virtual DateTime LastEdit { get; set; }

        public virtual WorkPlanRow Row { get; set; }

        /// <summary>
        /// Filled through ApprovalRemark.RowId; a remark whose RowId is null belongs to no
        /// approval.
        /// </summary>
        public virtual ICollection<ApprovalRemark> Remarks { get; set; }
    }
}
