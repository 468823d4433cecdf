/*
 * Adds each default order budget type, keyed by a fixed Id, to the context only when no stored row
 * has that Id, so rows that already exist keep their names. The new entities are only staged in
 * the context and reach the database when the caller saves it.
 */
using Fennotor.WorkPlan.Data.EFModels.WorkPlan.Budget;
using System.Collections.Generic;
using System.Linq;

namespace Fennotor.WorkPlan.Data.EFModels.Seeders
{
    public class BudgetTypeSeeder : ISeeder
    {
        private static Dictionary<int, string> DefaultOrderBudgetTypes = new Dictionary<int, string>
        {
            { 1, "Normert tid" },
            { 2, "Timebank" },
            { 3, "Ekstra" }
        };

        public void Seed(WorkPlanContext context)
        {
            foreach (var defaultOrderBudgetType in DefaultOrderBudgetTypes)
            {
                var orderBudgetType = context.OrderBudgetTypes.Where(bt => bt.Id == defaultOrderBudgetType.Key).SingleOrDefault();

                if (orderBudgetType == null)
                {
                    orderBudgetType = new OrderBudgetType { Id = defaultOrderBudgetType.Key, Name = defaultOrderBudgetType.Value };
                    context.OrderBudgetTypes.Add(orderBudgetType);
                }
            }
        }
    }
}
