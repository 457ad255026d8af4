/*
 * Wraps three image filters. Each constructor creates a native filter of its own type and keeps
 * two views of that one pointer: the releasable interface and the filter's own interface.
 * ReleaseInstance releases through the releasable view and then clears both views. Each finalizer
 * calls Dispose(false).
 */
using System;

namespace Beltevio.StApiDotNET
{
    public class CStFilter : IStFilter
    {
        protected CStFilter()
        {
        }
    }

    public partial class CStBalanceRatioFilter
    {
        // constructor
        public unsafe CStBalanceRatioFilter()
        {
            m_pIStFilterReleasable = StApiNative.CreateIStFilter(StApi.EStFilterType_t.StFilterType_BalanceRatio);
            // This is a pointer cast over the same native object, so both fields always refer to
            // one filter.
            m_pIStBalanceRatioFilter = (StApi.IStBalanceRatioFilter*)m_pIStFilterReleasable;
        }
        ~CStBalanceRatioFilter()
        {
            Dispose(false);
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStFilterReleasable != null)
            {
                // Release runs only when a filter is held; the fields are cleared either way, so
                // repeated calls do nothing.
                m_pIStFilterReleasable->Release();
            }
            m_pIStFilterReleasable = null;
            m_pIStBalanceRatioFilter = null;
        }
    }

    public partial class CStChromaSuppressionFilter
    {
        // constructor
        public unsafe CStChromaSuppressionFilter()
        {
            m_pIStFilterReleasable = StApiNative.CreateIStFilter(StApi.EStFilterType_t.StFilterType_ChromaSuppression);
            m_pIStChromaSuppressionFilter = (StApi.IStChromaSuppressionFilter*)m_pIStFilterReleasable;
        }
        ~CStChromaSuppressionFilter()
        {
            Dispose(false);
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStFilterReleasable != null)
            {
                m_pIStFilterReleasable->Release();
            }
            // Both views are cleared together, so the typed pointer never outlives the released
            // object.
            m_pIStFilterReleasable = null;
            m_pIStChromaSuppressionFilter = null;
        }
    }

    public partial class CStColorTransformationFilter
    {
        // constructor
        public unsafe CStColorTransformationFilter()
        {
            m_pIStFilterReleasable = StApiNative.CreateIStFilter(StApi.EStFilterType_t.StFilterType_ColorTransformation);
            m_pIStColorTransformationFilter = (StApi.IStColorTransformationFilter*)m_pIStFilterReleasable;
        }
        ~CStColorTransformationFilter()
        {
            Dispose(false);
        }
        private unsafe void ReleaseInstance()
        {
            if (m_pIStFilterReleasable != null)
            {
                m_pIStFilterReleasable->Release();
            }
            // Clearing both fields leaves the wrapper in the same empty state however many times
            // it is released.
            m_pIStFilterReleasable = null;
            m_pIStColorTransformationFilter = null;
        }
    }
}
