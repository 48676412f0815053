// Stand-in for the cross-promotion (advertising) service: it offers no promotion unless a test's own
// call sets one.
public enum PromoteType { QuitDialog }

public class Promote
{
}

public class PromoteController
{
	public static PromoteController instance = new PromoteController();
	public Promote promote;

	public Promote GetPromote(PromoteType type)
	{
		return promote;
	}
}
