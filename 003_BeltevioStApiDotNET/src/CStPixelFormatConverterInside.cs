/*
 * Pairs the converter base with a raw pointer to the library's pixel format converter.
 */
using StApi = GenTLConsumerNET2.GenTLConsumerNET;

namespace Beltevio.StApiDotNET
{
	internal class CStPixelFormatConverterInside
	: CStConverter
	, IStPixelFormatConverter
	{
		/// <summary>
		/// The native interface pointer is kept private to this class.
		/// </summary>
		unsafe private StApi.IStPixelFormatConverter* m_pIStPixelFormatConverter;
	}
}
