namespace Beltevio.StApiDotNET
{
    /// <summary>
    /// What RetrieveBuffer does when no buffer arrives in time.
    /// </summary>
    public enum eStTimeoutHandling { ReturnNull, ThrowException }
    public enum eAcqStartFlags { DEFAULT }
    public enum eAcqStopFlags { DEFAULT }
    public enum eStBalanceRatioSelector { Red, Green, Blue, Y, Cb, Cr }
    public enum eStChromaSuppressionPartSelector { AllPart, HighLuminancePart }
    public enum eStColorTransformationValueSelector { Gain_00, Gain_01, Gain_02, Offset_0, Gain_10, Gain_11, Gain_12, Offset_1, Gain_20, Gain_21, Gain_22, Offset_2 }
    /// <summary>
    /// Modal shows the window and returns when it is closed; Modeless returns at once.
    /// </summary>
    public enum eStWindowMode { Modal, Modeless }
    public enum eStPixelColorFilter { StPixelColorFilter_None, StPixelColorFilter_BayerRG, StPixelColorFilter_BayerGR, StPixelColorFilter_BayerGB, StPixelColorFilter_BayerBG }
    /// <summary>
    /// The event a callback is called for (same order as the native event codes).
    /// </summary>
    public enum eStCallbackType { GenTLEventNewBuffer, GenTLEventRemoteDevice, StApiIPConverted, StApiIPVideoFilerOpen, StApiIPVideoFilerClose }
}

// The native namespace that some files alias as StApi; the natives themselves are Beltevio.StApiDotNET.StApi.
namespace GenTLConsumerNET2.GenTLConsumerNET { }
