// Stand-in for the GameAnalytics SDK's GA entry point (GA.API). There is no analytics service:
// each event is logged.
public class GA
{
	public class GA_API
	{
		public GA_Design Design = new GA_Design();
		public GA_Business Business = new GA_Business();
		public GA_Error Error = new GA_Error();
	}

	private static readonly GA_API api = new GA_API();

	public static GA_API API
	{
		get { return api; }
	}
}
