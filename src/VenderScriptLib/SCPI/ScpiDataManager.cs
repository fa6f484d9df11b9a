/*
 * Collects the command and measure elements of a parsed script file into one dictionary per model
 * name and stores it in the inherited Elements map, or drops that entry again. Each model's
 * elements are rebuilt from scratch on every AddModel, so a second call for the same name replaces
 * the earlier set rather than merging with it.
 */
using SmartCore;
using System.Collections.Generic;
using System.ComponentModel;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// DataElement Manager
    /// </summary>
    [LicenseProvider(typeof(ScpiLicenseProvider))]
    public class ScpiDataManager : DataElementManager
    {
        /// <summary>
        /// DataElement Type Name for DataExplorer
        /// </summary>
        public static readonly string TYPE = "VenderScriptLib.SCPI.ScpiCmdFile";

        static ScpiDataManager()
        {
            // Runs once, before the type is first used; if the license is not valid, Validate
            // throws and the type cannot be used.
            LicenseManager.Validate(typeof(ScpiDataManager));
        }

        public ScpiDataManager():base()
        {
        }

        /// <summary>
        /// Add Model into Manager, and all commands and measures of the file into Manager
        /// </summary>
        public void AddModel(string name,ScpiCmdFile file)
        {

            Dictionary<string, IDataElement> ele = new Dictionary<string, IDataElement>();

            if (file != null)
            {
                foreach (ScpiCmdEle pp in file.CmdElements)
                {

                    // For example, name "M", Root "SYST" and Name "ERR" give the key "M.SYST.ERR".
                    string _key = string.Format("{0}.{1}.{2}", name, pp.Root, pp.Name);
                    if (ele.ContainsKey(_key))
                    {
                        // When a key repeats, the first element keeps it.
                        continue;
                    }
                    ele.Add(_key, pp);
                }
                foreach (ScpiMeasureElement pp in file.MeasureElements)
                {

                    // Commands are added first, so a command whose Root is "Measure" keeps a key
                    // that a measure of the same name would also produce.
                    string _key = string.Format("{0}.Measure.{1}", name, pp.Name);
                    if (ele.ContainsKey(_key))
                    {
                        continue;
                    }
                    ele.Add(_key, pp);
                }

                if (Elements.ContainsKey(name))
                {
                    Elements[name] = ele;
                    return;
                }

                Elements.Add(name, ele);
            }
            else
            {
                // A null file leaves any existing entry for this name unchanged.
                SmartFrameWork.Console.WriteLine(" File is NULL" + name, TYPE);
            }
        }
        /// <summary>
        /// Remove ScpiCmdFile from Mangager
        /// </summary>
        public void RemoveModel(string name)
        {
            if (!Elements.ContainsKey(name))
            {
                // Removing an unknown name does nothing.
                return;
            }

            Elements.Remove(name);
        }

    }
}
