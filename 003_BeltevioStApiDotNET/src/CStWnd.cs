/******************************************************************************/
/*!
 * @file    CStWnd.cs
 * @brief   These classes wrap the window interface objects allocated by the StApiNET.
 * */
/******************************************************************************/
using System;
using Beltevio.GenApiDotNET;

namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// Base of the display windows; derived classes create the native window, Dispose releases it.
    /// </summary>
    public class CStWnd : IStWnd, IDisposable
    {
        unsafe protected StApi.IStWndReleasable* m_pIStWndReleasable = null;
        unsafe protected StApi.IStWnd* m_pIStWnd = null;

        protected CStWnd()
        {
        }
        protected unsafe void CheckStatus()
        {
            if (m_pIStWnd == null)
            {
                throw new System.InvalidOperationException("Window has been disposed");
            }
        }
        public unsafe void SetPosition(int x, int y, int width, int height)
        {
            CheckStatus();
            m_pIStWnd->SetPosition(x, y, width, height);
        }
        public unsafe void Show(eStWindowMode windowMode)
        {
            CheckStatus();
            m_pIStWnd->Show(windowMode == eStWindowMode.Modal);
        }
        public unsafe void Dispose()
        {
            if (m_pIStWndReleasable != null)
            {
                m_pIStWndReleasable->Release();
                m_pIStWndReleasable = null;
            }
            m_pIStWnd = null;
            GC.SuppressFinalize(this);
        }
    }

    public class CStImageDisplayWnd : CStWnd, IStImageDisplayWnd, IDisposable
    {
        // constructor
        public unsafe CStImageDisplayWnd()
        {
            m_pIStWndReleasable = StApiNative.CreateIStWnd(StApi._EStWindowType_t.StWindowType_ImageDisplay);
            m_pIStWnd = (StApi.IStWnd*)m_pIStWndReleasable;
        }
    }

    /// <summary>
    /// Lists the registered node trees with their values; the values can be set in the window.
    /// </summary>
    public class CStNodeMapDisplayWnd : CStWnd, IStNodeMapDisplayWnd, IDisposable
    {
        // constructor
        public unsafe CStNodeMapDisplayWnd()
        {
            m_pIStWndReleasable = StApiNative.CreateIStWnd(StApi._EStWindowType_t.StWindowType_NodeMapDisplay);
            m_pIStWnd = (StApi.IStWnd*)m_pIStWndReleasable;
        }
        public unsafe void RegisterINode(INode node, string name)
        {
            CheckStatus();
            ((StApi.IStNodeMapDisplayWnd*)m_pIStWnd)->RegisterINode((GenApi_3_2_Beltevio.INode*)((Node)node).Handle.ToPointer(), name);
        }
    }
}
