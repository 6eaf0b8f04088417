/// <summary>
/// Serializable rectangle of minimum and maximum limits on each axis.
/// </summary>
[System.Serializable]
public class Boundary
{
	public float xMin, xMax, yMin, yMax;
}
