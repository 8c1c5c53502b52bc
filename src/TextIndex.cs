//The categories of the language texts (Languish.SprakList.texts)
public enum TextIndex
{
	PowerUp = 5
}
