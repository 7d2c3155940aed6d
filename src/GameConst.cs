/// <summary>
/// Groups two enums that assign a number to each material from gelo to ferro.
/// </summary>
public class GameConst
{
	public enum Fragmentos
	{
		gelo = 20,
		madeira = 10,
		pedra = 20,
		ferro = 2
	}

	public enum Material
	{
		gelo = 10,
		madeira = 20,
		pedra = 30,
		ferro = 40
	}
}
