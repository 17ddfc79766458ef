/// <summary>
/// Carries an Attributes value; ToString always returns the fixed text "Null".
/// </summary>
public class Upgrade
{
	public Attributes attributes;

	public Upgrade()
	{
	}

	public override string ToString()
	{
		string textToShow = "Null";
		return textToShow;
	}
}
