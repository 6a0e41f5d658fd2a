namespace Zalnoro.Rps2
{
	/// <summary>
	/// Compression of the raster in a raster file (GCRasterFileHeader.compress).
	/// </summary>
	public enum CompressionMethods
	{
		/// <summary>
		/// No explicit values: members are 0 and 1 by declaration order, so reordering changes
		/// their numbers.
		/// </summary>
		NO_COMPRESS,
		ZALNORO_COMPRESS
	}
}
