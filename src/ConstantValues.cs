/*
 * Defines fixed string tokens for messages and commands. Sending and receiving code must use the
 * same values, so changing one text changes that protocol.
 */
namespace Sellaza.Core;

public class ConstantValues
{
    public const string ActivePageName = "Active";

    /// <summary>
    /// The trailing comma is part of the value.
    /// </summary>
    public const string PbRemoteMessageHeader = "PBRemoting,";

    public const string StatusRequest = "StatusRequest";

    public const string PbVerifyInstallerFeedback = "PBVerifyInstallerFeedback";

    public const string PbInstallerFeedback = "PBInstallerFeedback";

    public const string PbInstallerReceivedFeedback = "PBInstallerReceivedFeedback";

    /// <summary>
    /// Several feedback values start with "Pb" and others with "PB", so case-sensitive comparisons
    /// must match the text exactly.
    /// </summary>
    public const string PbInstallationCompleteFeedback = "PbInstallationCompleteFeedback";

    public const string PbUninstallRequestReceivedFeedback = "PbUninstallRequestReceivedFeedback";

    public const string PbAppUninstallingFeedback = "PbAppUninstallingFeedback";

    public const string PbUninstallationCompleteFeedback = "PbUninstallationCompleteFeedback";

    public const string PbSendLogComplete = "PbSendLogComplete";

    public const string PbSendLogInfo = "PbSendLogInfo";

    public const string PbAppInstallRequest = "PbAppInstallRequest";

    public const string PbAppUninstallRequest = "PbAppUninstallRequest";

    public const string PbLogRequest = "PbLogRequest";

    public const string WdLogRequest = "WdLogRequest";

    public const string PbMenuLogRequest = "PbMenuLogRequest";

    public const string SetWidgetDesignerVersion = "SetWidgetDesignerVersion";

    public const string SetPandorasBoxVersion = "SetPandorasBoxVersion";

    public const string SetWidgetDesignerSettings = "SetWidgetDesignerSettings";

    public const string SetPandorasBoxSettings = "SetPandorasBoxSettings";

    public const string CloseInstallerConnection = "CloseInstallerConnection";

    public const string CloseGatherLogConnection = "CloseGatherLogConnection";

    /// <summary>
    /// Most commands below come as a single-target name and an "All" name. Some add Master or
    /// Client variants, and these are separate strings that need their own handling.
    /// </summary>
    public const string PBStart = "PBStart";

    public const string PBStartAll = "PBStartAll";

    public const string PBStartMaster = "PBStartMaster";

    public const string PBStartMasterAll = "PBStartMasterAll";

    public const string PBStartClient = "PBStartClient";

    public const string PBStartClientAll = "PBStartClientAll";

    public const string PBClose = "PBClose";

    public const string PBCloseAll = "PBCloseAll";

    public const string PBCloseClient = "PBCloseClient";

    public const string PBCloseAllClients = "PBCloseAllClients";

    public const string StartWidgetDesigner = "StartWidgetDesigner";

    public const string CloseWidgetDesigner = "CloseWidgetDesigner";

    public const string PBSetTime = "PBSetTime";

    public const string PBSetTimeAll = "PBSetTimeAll";

    public const string PBSetTimezone = "PBSetTimezone";

    public const string PBSetTimezoneAll = "PBSetTimezoneAll";

    /// <summary>
    /// Constant names ending in "Command" do not carry that suffix in their values. Here
    /// PBResetMenuCommand is "PBResetMenu".
    /// </summary>
    public const string PBResetMenuCommand = "PBResetMenu";

    public const string PBResetMenuAll = "PBResetMenuAll";

    public const string PBShutDownCommand = "PBShutDown";

    public const string PBShutDownAll = "PBShutDownAll";

    public const string PBRebootCommand = "PBReboot";

    public const string PBRebootAll = "PBRebootAll";

    public const string PBResetVNCServer = "PBResetVNCServer";

    public const string EnterFullscreenCommand = "EnterFullscreen";

    public const string LeaveFullscreenCommand = "LeaveFullscreen";

    /// <summary>
    /// Unlike the other constants, the value does not repeat the constant name.
    /// </summary>
    public const string TaskManager = "CTRL+ALT+DEL";

    public const string ScreenCal = "ScreenCal";

    public const string ScreenCalAll = "ScreenCalAll";

    public const string SetOutputModeCommand = "SetOutputMode";

    public const string SetOutputModeAll = "SetOutputModeAll";

    public const string PBApplicationStartCommand = "PBApplicationStart";

    public const string PBApplicationStartAll = "PBApplicationStartAll";

    /// <summary>
    /// The "Ex" forms are distinct strings from PBApplicationStart and PBApplicationStartAll, so
    /// matching on one does not match the other.
    /// </summary>
    public const string PBApplicationStartExCommand = "PBApplicationStartEx";

    public const string PBApplicationStartAllEx = "PBApplicationStartAllEx";

    public const string PBApplicationCloseCommand = "PBApplicationClose";

    public const string PBApplicationCloseAll = "PBApplicationCloseAll";

    /// <summary>
    /// Request and reply names come in pairs that differ only in their last word. Code that
    /// recognises a request has to answer with the matching reply constant.
    /// </summary>
    public const string PBInstalledVersionsRequest = "PBInstalledVersionsRequest";

    public const string PBInstalledVersionsReply = "PBInstalledVersionsReply";

    public const string PBDeviceDetailsRequest = "PBDeviceDetailsRequest";

    public const string PBDeviceDetailsReply = "PBDeviceDetailsReply";
}
