// Stand-in for the Google Mobile Ad plugin: outcomes of an in-app purchase asked for by an ad.
public enum GADInAppResolution
{
	RESOLUTION_SUCCESS,
	RESOLUTION_FAILURE,
	RESOLUTION_CANCELED
}
