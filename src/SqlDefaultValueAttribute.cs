/*
 * Holds raw SQL default text that WorkPlanContext copies into a "SqlDefaultValue" column
 * annotation.
 */
using System;

namespace Fennotor.WorkPlan.Data.EFModels
{
    public class SqlDefaultValueAttribute : Attribute
    {
        public string SqlDefaultValue { get; private set; }

        public SqlDefaultValueAttribute(string sqlDefaultValue)
        {
            SqlDefaultValue = sqlDefaultValue;
        }
    } 
}
