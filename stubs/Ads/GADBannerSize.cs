// Stand-in for the Google Mobile Ad plugin: banner sizes.
public enum GADBannerSize
{
	BANNER,
	SMART_BANNER
}
