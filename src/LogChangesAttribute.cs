/*
 * Marker attribute; WorkPlanContext logs column updates for entity types carrying it.
 */
using System;

namespace Fennotor.WorkPlan.Data.EFModels
{
    internal class LogChangesAttribute : Attribute
    {
        public LogChangesAttribute()
        {
        }
    }
}
