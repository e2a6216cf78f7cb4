/*
 * Handles a fixed set of routines during V1 deserialization of commands and falls back to the base
 * deserializer for everything else. When the configuration has no component list, AddComponents
 * installs four fixed components, and ShouldBeHidden reports those same four names.
 * CopyCommandInternal handles six routine names: it sets a description for some, fills in a
 * default component when none is set, and builds typed arguments from the source's text fields.
 * Link arguments accept decimal or 0x-prefixed hexadecimal text.
 */
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1
{
    using System;
    using System.Globalization;
    using System.Linq;

    public class FpgaConfigDeserializer : ConfigFileElementsMapV1Deserializer
    {
        protected override void AddComponents(Configuration config, IPecTargetAccess targetAccess)
        {
            // Both levels are checked, so a Components object with a null Component array counts
            // as empty and gets replaced.
            var hasComponents = config.Components != null && config.Components.Component != null;

            if (hasComponents)
            {
                // An existing list is left untouched, and none of the four names below are added
                // to it.
                return;
            }

            // The count must match the four slots filled below.
            config.Components = CreateConfigurationComponents(4);

            config.Components.Component[0] = CreateComponent("FPGA", "FPGA", true);
            config.Components.Component[1] = CreateComponent("FPGA_PM", "Processor module FPGA", true);
            config.Components.Component[2] = CreateComponent("FPGA_REMOTE", "Remote FPGA", true);
            config.Components.Component[3] = CreateComponent("FPGA_IO", "IO device FPGA", true);
        }

        /// <summary>
        /// These are the same four names AddComponents creates. LINQ Contains compares ordinally
        /// and case-sensitively, so "fpga" is not hidden.
        /// </summary>
        private static readonly string[] HiddenComponentNames = { "FPGA", "FPGA_PM", "FPGA_IO", "FPGA_REMOTE" };
        protected override bool ShouldBeHidden(string componentName)
        {
            return HiddenComponentNames.Contains(componentName);
        }

        /// <summary>
        /// Each case writes into dest.Arg at fixed indexes, so dest needs an Arg array long enough
        /// for the highest index used (index 2 for the device-link mapping). A null or shorter
        /// array throws. Source fields that are null leave their slot unchanged. A component
        /// already set on dest is kept, and the defaults below apply only when it is null.
        /// </summary>
        protected override void CopyCommandInternal(Command dest, ConfigurationCommandsCommand source, string controllerType, int majorRelease, TargetConfigurationElements.Configuration destConfig)
        {
            switch (source.Routine)
            {
                case "FPGA_WriteConfig":
                    {
                        dest.Descr.Value = "FPGA Configuration";
                        if (dest.Component.Value == null)
                        {
                            dest.Component.Value = "FPGA";
                        }
                        if (source.Arg0 != null)
                        {
                            // Arg0 is kept as raw text; the "hex" unit is only a label, and
                            // nothing here parses it.
                            dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Configuration", "hex", ConfigFileElementsHelper.CreateArgString(source.Arg0));
                        }
                        break;
                    }
                case "FPGA_DownloadTask":
                    {
                        dest.Descr.Value = "FPGA Download Task";
                        if (dest.Component.Value == null)
                        {
                            dest.Component.Value = "FPGA";
                        }
                        if (source.Arg0 != null)
                        {
                            // The string overload uses int.Parse, so text that is not a plain
                            // integer, or is outside int range, throws here.
                            dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Period", "s", ConfigFileElementsHelper.CreateArgInt(source.Arg0, 0, int.MaxValue));
                        }
                        break;
                    }
                // This routine and the ones after it set no description, so dest.Descr keeps the
                // value it already had.
                case "FPGA_program":
                    {
                        if (dest.Component.Value == null)
                        {
                            dest.Component.Value = "FPGA_PM";
                        }
                        if (source.Arg0 != null)
                        {
                            dest.Arg[0] = ConfigFileElementsHelper.CreateArg("File", null, ConfigFileElementsHelper.CreateArgString(source.Arg0));
                        }
                        break;
                    }
                case "FPGA_RegisterFileToDeviceLinkMapping":
                    {
                        if (dest.Component.Value == null)
                        {
                            dest.Component.Value = "FPGA_IO";
                        }
                        if (source.Arg0 != null)
                        {
                            dest.Arg[0] = ConfigFileElementsHelper.CreateArg("File", null, ConfigFileElementsHelper.CreateArgString(source.Arg0));
                        }
                        if (source.Arg1 != null)
                        {
                            dest.Arg[1] = CreateLinkArgument("Link", source.Arg1);
                        }
                        if (source.Arg2 != null)
                        {
                            // The flag is parsed as a link number too, so the same decimal or
                            // hexadecimal rules apply.
                            dest.Arg[2] = CreateLinkArgument("Not rebootable", source.Arg2);
                        }
                        break;
                    }
                case "FPGA_download":
                    {
                        if (dest.Component.Value == null)
                        {
                            dest.Component.Value = "FPGA_REMOTE";
                        }
                        if (source.Arg0 != null)
                        {
                            dest.Arg[0] = ConfigFileElementsHelper.CreateArg("File", null, ConfigFileElementsHelper.CreateArgString(source.Arg0));
                        }
                        if (source.Arg1 != null)
                        {
                            dest.Arg[1] = CreateLinkArgument("Link", source.Arg1);
                        }
                        break;
                    }
                case "FPGA_ActivateDeviceLinks":
                    {
                        if (dest.Component.Value == null)
                        {
                            // "SYS" is not one of the components AddComponents creates.
                            dest.Component.Value = "SYS";
                        }
                        if (source.Arg0 != null)
                        {
                            dest.Arg[0] = CreateLinkArgument("Link", source.Arg0);
                        }
                        break;
                    }
                default:
                    {
                        // Routines not named above, including names differing only in letter case,
                        // go to the base implementation.
                        base.CopyCommandInternal(dest, source, controllerType, majorRelease, destConfig);
                        break;
                    }
            }
        }

        /// <summary>
        /// Accepts decimal text such as "42" or hexadecimal with a lowercase prefix, such as
        /// "0x1F", which gives 31. "0X1F" fails the StartsWith check and reaches the decimal parse,
        /// which throws FormatException.
        /// </summary>
        private static Arg CreateLinkArgument(string name, string sourceArg)
        {
            uint parsedValue;
            if (sourceArg.StartsWith("0x"))
            {
                // Replace removes every "0x" in the text, not only the prefix, so "0x10x2" becomes
                // "12".
                var value = sourceArg.Replace("0x", "");
                // HexNumber accepts neither a sign nor a prefix, which is why the prefix was
                // removed above. Anything above FFFFFFFF throws OverflowException.
                parsedValue = uint.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            else
            {
                parsedValue = uint.Parse(sourceArg, CultureInfo.InvariantCulture);
            }
            // The uint widens to long, and the max of uint.MaxValue (4294967295) fits in the long
            // bound.
            return ConfigFileElementsHelper.CreateArg(name, null, ConfigFileElementsHelper.CreateArgInt(parsedValue, 0, uint.MaxValue));
        }

    }
}
