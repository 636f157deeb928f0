/*
 * Stand-in for the automation host's plug-in framework: a dataset, the table of named columns that
 * a step hands to the host and a task reads row by row.
 */
using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Types
{
	public class DataSet
	{
		public DataSet(string[] columns)
		{
			Columns = columns;
			Rows = new List<object[]>();
		}

		public string[] Columns { get; private set; }

		public List<object[]> Rows { get; private set; }

		/// <summary>A row with one value per column, in column order; it is not added until Rows.Add.</summary>
		public object[] CreateRow(params object[] values)
		{
			if (values.Length != Columns.Length)
				throw new ArgumentException("A row of " + values.Length + " values does not fit " + Columns.Length + " columns.");
			return (object[])values.Clone();
		}
	}
}
