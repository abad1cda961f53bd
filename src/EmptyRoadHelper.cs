/// <summary>
/// Declares only an empty public constructor and holds no state.
/// </summary>
public class EmptyRoadHelper
{
	public EmptyRoadHelper()
	{
	}
}
