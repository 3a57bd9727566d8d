using System.Collections.Generic;
using System.Text;

public class CSVReader
{
	/// <summary>
	/// Splits one line into its fields. A field in double quotes may hold commas, and "" inside it
	/// stands for one quote; the quotes themselves are dropped.
	/// </summary>
	public static string[] SplitCsvLine(string line)
	{
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool bQuoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (bQuoted)
			{
				if (c != '"')
					field.Append(c);
				else if (i + 1 < line.Length && line[i + 1] == '"')
					field.Append(line[++i]);
				else
					bQuoted = false;
			}
			else if (c == '"')
				bQuoted = true;
			else if (c == ',')
			{
				fields.Add(field.ToString());
				field.Length = 0;
			}
			else
				field.Append(c);
		}
		fields.Add(field.ToString());
		return fields.ToArray();
	}
}
