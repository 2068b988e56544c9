// Stand-in for MiniJSON (the old jsonDecode-style parser, named MiniJSON_InAPP in this project).
// Parsing is handed to System.Text.Json; the result is converted to MiniJSON's shapes.
using System.Collections;
using System.Text.Json;

public class MiniJSON_InAPP
{
	/// <summary>
	/// JSON text to Hashtable / ArrayList / string / double / bool / null. Bad JSON gives null.
	/// </summary>
	public static object jsonDecode(string json)
	{
		if (json == null)
		{
			return null;
		}
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return convert(document.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	private static object convert(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					table[property.Name] = convert(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(convert(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}
