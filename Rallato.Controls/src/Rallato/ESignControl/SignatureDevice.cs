using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Rallato.Shared.Nondb;

// The signature-pad contract the e-signature control talks to (namespace as the control imports it);
// a pad's own assembly implements IESignatureDevice and is loaded by SignatureDevice below.
namespace PMTS.PMTSTo3rdParty.Interfaces.Signature
{
    /// <summary>
    /// What a signature device returns: ink strokes (ISF bytes) or an image of the signature. Ink
    /// comes first: it is what ESignControl hands out until a device returns something else, the
    /// strokes signed on screen when no device is set up.
    /// </summary>
    public enum ESignReturnObjectType
    {
        INK_DATA,
        SIGNATURE_IMAGE
    }

    /// <summary>A signature captured by a device.</summary>
    public interface IESignReturnObject
    {
        ESignReturnObjectType ReturnType { get; }
        /// <summary>An Image for SIGNATURE_IMAGE, the serialized ink (byte[]) for INK_DATA.</summary>
        object Signature { get; }
        /// <summary>The size of the device's signing area.</summary>
        Size Size { get; }
    }

    /// <summary>A signature pad, implemented by the device's own assembly.</summary>
    public interface IESignatureDevice
    {
        bool Connected { get; }
        /// <summary>Asks the signer to sign on the device; null when cancelled.</summary>
        IESignReturnObject GetSignature();
    }
}

namespace Rallato.ESignControl
{
    using PMTS.PMTSTo3rdParty.Interfaces.Signature;

    /// <summary>
    /// Finds the signature pad set up on this computer (settings section "ESignature": the device id
    /// under "DeviceId", its assembly under the id) and loads it.
    /// </summary>
    public class SignatureDevice
    {
        private const string Section = "ESignature";

        /// <summary>The id of the device in use; "DEFAULT" (on-screen signing) when none is set.</summary>
        public string GetCurrentSigningDeviceId()
        {
            return RegFuncs.GetAppSettingsString(Section, "DeviceId", "DEFAULT");
        }

        /// <summary>The path of the device's assembly; empty when the device is not set up.</summary>
        public string GetSigningDeviceDllPath(string deviceId)
        {
            return RegFuncs.GetAppSettingsString(Section, deviceId, string.Empty);
        }

        /// <summary>Creates the first IESignatureDevice class of the assembly; null when it has none or fails to load.</summary>
        public IESignatureDevice CreateDeviceInstance(string assemblyPath)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(assemblyPath));
                Type deviceType = assembly.GetTypes().FirstOrDefault(t => typeof(IESignatureDevice).IsAssignableFrom(t) && !t.IsAbstract && t.IsClass);
                return deviceType == null ? null : (IESignatureDevice)Activator.CreateInstance(deviceType);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Failed to load the signature device " + assemblyPath + ": " + ex.Message);
                return null;
            }
        }
    }
}
