/*
 * Seeds default settings as name and value string pairs, adding a setting only when no stored
 * setting carries that name, so values already changed in the database survive repeated seeding.
 * Entities are only added to the context; saving is left to the caller.
 */
using Fennotor.WorkPlan.Data.EFModels.WorkPlan;
using System.Collections.Generic;
using System.Linq;

namespace Fennotor.WorkPlan.Data.EFModels.Seeders
{
    public class SettingsSeeder : ISeeder
    {
        /// <summary>
        /// Every value is kept as a string whatever it holds, such as "4.33" or "00:00:00"; a null
        /// value still creates the setting row by name, just with no value.
        /// </summary>
        private static Dictionary<string, string> DefaultWorkPlanSettings = new Dictionary<string, string>
        {
            { "workplan.enabled", "1" },
            { "workplan.lock_employee_to_department", "0" },
            { "workplan.autoshow_import_gui", "1" },
            { "workplan.default_houractivity", null },
            { "workplan.decimals_in_amount", "2" },
            { "workplan.month_factor", "4.33" },
            { "workplan.hours_per_month", "162.5" },
            { "workplan.dim2_from_employee", "0" },
            { "workplan.require_order_seller_link", "0" },
            { "workplan.launch_synctray_on_startup", "0" },
            { "workplan.schedule.timeline_day_start_time", "00:00:00" },
            { "workplan.schedule.timeline_day_end_time", "00:00:00" },
            { "workplan.budget.enabled", "0" },
            { "workplan.budget.allow_exceed", "0" },
            { "workplan.invoice_transactions.default_invoice_houractivity", null },
            { "workplan.invoice_transactions.default_payroll_houractivity", null },
            { "workplan.invoice_transactions.default_invoice_employee", null },
            { "workplan.suggest_dim5_from_employee", "0" },
            { "workplan.allow_finalizing_orderless_rows", "0" },
            { "workplan.rule.default_length_years", "0" },
            { "workplan.rule.default_enddate_calculation_method", "0" },
            { "workplan.suggest_reference_from_order_requisition", "0" }
        };

        public void Seed(WorkPlanContext context)
        {
            foreach (var defaultSetting in DefaultWorkPlanSettings)
            {
                // The query runs against the database, not against entities added but not yet
                // saved, and SingleOrDefault throws if two stored settings share the same name.
                var workPlanSetting = context.WorkPlanSettings.Where(wps => wps.Name == defaultSetting.Key).SingleOrDefault();

                if (workPlanSetting == null)
                {
                    workPlanSetting = new WorkPlanSetting
                    {
                        Name = defaultSetting.Key,
                        Value = defaultSetting.Value
                    };
                    context.WorkPlanSettings.Add(workPlanSetting);
                }
            }
        }
    }
}
