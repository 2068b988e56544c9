// Stand-in for the MoPub plug-in's banner placement enum.
public enum MoPubAdPlacement
{
	BottomCenter
}
