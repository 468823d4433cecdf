/*
 * Contract for classes that add seed data to a WorkPlanContext.
 */
namespace Fennotor.WorkPlan.Data.EFModels
{
    public interface ISeeder
    {
        void Seed(WorkPlanContext context);
    }
}
