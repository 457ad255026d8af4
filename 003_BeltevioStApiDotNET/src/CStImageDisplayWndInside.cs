/*
 * Pairs the window base with a raw pointer to the library's image display window.
 */
using StApi = GenTLConsumerNET2.GenTLConsumerNET;

namespace Beltevio.StApiDotNET
{
	internal class CStImageDisplayWndInside
	: CStWnd
	, IStImageDisplayWnd
	{
		unsafe private StApi.IStImageDisplayWnd* m_pIStImageDisplayWnd;
	}
}
