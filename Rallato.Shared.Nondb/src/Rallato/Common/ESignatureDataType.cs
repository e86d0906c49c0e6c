namespace Rallato.Common
{
	/// <summary>
	/// What a stored signature's data holds (Signature_dat.DataType): nothing, pen strokes (ink
	/// saved by Microsoft.Ink) or a PNG image.
	/// </summary>
	public enum ESignatureDataType
	{
		NoBitmapData = 0,
		InkData = 1,
		Ink = InkData,
		PenStroke = InkData,
		PNGImageData = 2,
		Image = PNGImageData
	}
}
