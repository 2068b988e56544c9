/// <summary>
/// Integer codes for soldier animation states: running, firing and death.
/// </summary>
public class ANIMSTATES
{
    public static class SOLDIER
	{
		public const int RUNNING = 1;
		public const int FIRE    = 2;
		public const int DEATH   = 3;
	}

}
