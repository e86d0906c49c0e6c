using System;
using System.Linq;
using System.Reflection;

namespace Rallato.Shared.Nondb
{
    /// <summary>
    /// A class to serve as a central location for creating an instance of objects
    /// based on the assembly file name and passing in constructor params.
    /// </summary>
    public class InstanceCreator
    {
        /// <summary>
        /// Static helper only, so it cannot be constructed.
        /// </summary>
        private InstanceCreator() { }

        // Looks for a match between only the last part of the namespace qualified
        // name (excluding any assembly name).
        internal static bool MyInterfaceFilter(Type typeObj, Object criteriaObj)
        {
            // Compares full type names as produced by ToString, so the criteria must be the
            // namespace-qualified interface name. A non-string criteria never matches.
            if (typeObj.ToString() == criteriaObj as string)
                return true;
            else
                return false;
        }//end MyInterfaceFilter()

        /// <summary>
        /// Construct instance of type objectType / assemblyFileName with the 
        /// given constructor params.
        /// </summary>
        /// <param name="objectType">string reference to interface type to create.</param>
        /// <param name="assemblyFileName">fully resolved name of the assembly, 
        /// i.e. c:\\Something\\something.dll</param>
        /// <param name="constructorParams">Array of constructor param types to pass to construction of object. Null if no params.</param>
        /// <returns></returns>
        public static object CreateObjectInstance(string objectType, string assemblyFileName, object[] constructorParams)
        {
            try
            {
                // Get object type instance from assembly
                AssemblyName voiceAsmName = AssemblyName.GetAssemblyName(assemblyFileName);
                // Loads by assembly identity read from the file, so an already-loaded assembly
                // with the same identity is reused.
                Assembly voiceAsm = Assembly.Load(voiceAsmName);

                // load types from the assembly
                Type[] allTypes = voiceAsm.GetTypes();

                // Find actual type instance 
                Type voiceType = null;
                // The first type implementing the interface wins. Order follows GetTypes, so
                // several implementations give an unspecified choice.
                foreach (Type types in allTypes)
                {
                    // Must specify an object in the filter that can be tested via ToString()
                    Type[] voiceIntf = types.FindInterfaces(new TypeFilter(MyInterfaceFilter), objectType);
                    if (voiceIntf.Length > 0)
                    {
                        voiceType = types;
                        break;
                    }
                }//end foreach

                // Returns null rather than throwing when no type implements the interface.
                if (voiceType == null)
                    return null;

                // Create new instance
                object objInstance = Activator.CreateInstance(voiceType, constructorParams);

                return objInstance;
            }
            catch (Exception e)
            {
                // Every failure (missing file, load error, no matching constructor) is reported to
                // the console and turns into null.
                Console.WriteLine("Error creating instance of object: " + e.Message);
            }
            return null;
        }//end createObjectInstance

    }//end class
}
