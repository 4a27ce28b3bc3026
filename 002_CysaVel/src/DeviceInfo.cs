/*
 * Collects device details from Unity's SystemInfo into a CysaVel.PB.DeviceInfo message. Each field
 * comes from its own static getter.
 */
using UnityEngine;

public class DeviceInfo
{
    /// <summary>
    /// deviceIdentifier and uniqueId both receive SystemInfo.deviceUniqueIdentifier, so they always
    /// match.
    /// </summary>
    public static CysaVel.PB.DeviceInfo GenerateDeviceInfo () {
        CysaVel.PB.DeviceInfo dInfo = new CysaVel.PB.DeviceInfo();
        dInfo.deviceIdentifier = DeviceIdentifier();
        dInfo.deviceModel = DeviceModel();
        dInfo.deviceName = DeviceName();
        dInfo.systemMemorySize = SystemMemorySize();
        dInfo.operatingSystem = OperationSystem();
        dInfo.processorCount = ProcessorCount();
        dInfo.processorFrequency = ProcessorFrequency();
        dInfo.GraphicsDeviceType = GraphicsDeviceType();
        dInfo.uniqueId = DeviceId();
        return dInfo;
    }

    /// <summary>
    ///    Returns a unique device id.
    /// </summary>
    public static string DeviceId () {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string DeviceIdentifier () {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string DeviceModel () {
        return SystemInfo.deviceModel;
    }

    public static string DeviceName () {
        return SystemInfo.deviceName;
    }

    /// <summary>
    /// SystemInfo reports this in megabytes.
    /// </summary>
    public static int SystemMemorySize () {
        return SystemInfo.systemMemorySize;
    }

    public static string OperationSystem () {
        return SystemInfo.operatingSystem;
    }

    public static int ProcessorCount () {
        return SystemInfo.processorCount;
    }

    /// <summary>
    /// SystemInfo reports this in MHz, or 0 when the platform cannot tell.
    /// </summary>
    public static int ProcessorFrequency () {
        return SystemInfo.processorFrequency;
    }

    /// <summary>
    /// Sends the GraphicsDeviceType enum as its integer value, so the receiver must map the numbers
    /// back to the enum.
    /// </summary>
    public static int GraphicsDeviceType () {
        return (int)SystemInfo.graphicsDeviceType;
    }
}
