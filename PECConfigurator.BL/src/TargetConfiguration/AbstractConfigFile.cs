/*
 * Loads one XML configuration file from the target through IPecTargetAccess, maps a single node of
 * it (chosen by an XPath expression) into a Configuration object, and writes edited data back into
 * that same node. Read loads the document and runs the schema and argument checks without letting
 * their failures stop loading. It then deserializes through the subclass hook and subscribes to
 * PropertyChanged across the object graph, so any edit sets HasChanged and raises
 * ConfigFileChanged. Write asks the subclass to serialize Configuration, splices the XML text over
 * the node, validates strictly and saves. On both paths, errors build up in ErrorMessage, each
 * prefixed by the file name, before the exception is rethrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using PECConfigurator.BL.TargetConfigurationElements;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.TargetConfiguration
{
    /// <summary>
    /// Subclasses pass a schema string, or null for none, and implement Deserialize and Serialize.
    /// Deserialize must fill the Configuration instance that Read creates just before calling it,
    /// since change handlers are attached to that object right after.
    /// </summary>
    internal abstract class AbstractConfigFile : IConfigFile
    {
        /// <summary>
        /// XPath that picks the configuration node; Read, Validate and Write use it to find the
        /// part of the document this class owns, and the rest of the document is saved back as it
        /// was loaded.
        /// </summary>
        private readonly string _configurationXPathExpression;
        /// <summary>
        /// May be null; ValidateDataTypes then skips the per-argument checks.
        /// </summary>
        private readonly IValidator _validator;
        /// <summary>
        /// Holds the whole loaded file between Read and Write; Write edits it in place and saves
        /// all of it.
        /// </summary>
        private readonly XmlDocument _xmlDocument;
        /// <summary>
        /// Stays empty when the constructor gets a null schema, and Validate then skips schema
        /// checking.
        /// </summary>
        private readonly XmlSchemaSet _xmlSchemaSet;

        /// <summary>
        /// Built in Read from the selected node's local name and the document element's namespace,
        /// so XmlSerializer reads and writes that node under its real name, whatever root name the
        /// element class declares. It must be set before Deserialize&lt;T&gt; or Serialize&lt;T&gt;
        /// runs.
        /// </summary>
        protected XmlRootAttribute ConfigurationNodeRootAttribute;
        private XmlNode _docRootNode;
        private readonly IPecTargetAccess _pecTargetAccess;
        private readonly TargetAccessTextOperations _textOperationsWrapper;

        // gzip handling
        private bool _gzipped;
        /// <summary>
        /// Node found by Read and used by Deserialize&lt;T&gt;; Write looks the node up again
        /// instead of using this reference.
        /// </summary>
        private XmlNode _configurationNode;

        /// <summary>
        /// Called by Read right after Configuration is replaced by an empty instance; must fill it
        /// from the configuration node.
        /// </summary>
        protected abstract void Deserialize();
        /// <summary>
        /// Called by Write with an empty stream; must write the XML for the configuration node,
        /// which Write then rewinds and reads back as text.
        /// </summary>
        protected abstract void Serialize(MemoryStream stream);

        protected IPecTargetAccess PecTargetAccess
        {
            get { return _pecTargetAccess; }
        }

        public string Filename { get; private set; }
        public Configuration Configuration { get; private set; }
        /// <summary>
        /// Set by any PropertyChanged from the subscribed object graph and cleared only by a
        /// successful Write.
        /// </summary>
        public bool HasChanged { get; private set; }
        /// <summary>
        /// Null after a clean run; otherwise holds every collected message, each on its own line
        /// and starting with the file name. Reset at the start of Read and of Write.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Raised with this file as argument on every change notification, even when HasChanged is
        /// already true.
        /// </summary>
        public event ConfigFileChangedEventHandler ConfigFileChanged;

        protected bool HasCommands
        {
            // Guards the three-level chain so callers can loop over Configuration.Commands.Command
            // without separate null checks.
            get { return (Configuration != null) && (Configuration.Commands != null) && (Configuration.Commands.Command != null); }
        }

        protected AbstractConfigFile(string file, string path, IPecTargetAccess targetAccess, string schema, IValidator validator)
        {
            _xmlSchemaSet = new XmlSchemaSet();
            Filename = file;
            _configurationXPathExpression = path;
            _pecTargetAccess = targetAccess;
            _textOperationsWrapper = new TargetAccessTextOperations(_pecTargetAccess);

            _xmlDocument = new XmlDocument();

            if (schema != null)
            {
                // Parses the schema text into the set; a schema that cannot be read throws here,
                // in the constructor.
                _xmlSchemaSet.Add(string.Empty, XmlReader.Create(new StringReader(schema)));
            }
            
            // Attaching the set to the document is what lets Validate check the document against
            // it later.
            _xmlDocument.Schemas = _xmlSchemaSet;

            _validator = validator;
        }

        public void Dispose()
        {
            // Only detaches the change handlers from the current Configuration graph, so that
            // graph no longer holds references back to this file; nothing else is released.
            UninstallPropertyChangedEventHandler();
        }

        public void Read()
        {
            try
            {
                ErrorMessage = null;
                // Detaches from the previous Configuration graph before it is replaced below;
                // otherwise edits to the old objects would still mark this file as changed.
                UninstallPropertyChangedEventHandler();

                bool fileOpenOk;
                // Loads the file into the shared document; the out flag is stored and later handed
                // back to SaveXmlDocument in Write.
                _textOperationsWrapper.LoadXmlDocument(Filename, _xmlDocument, out fileOpenOk);
                _gzipped = fileOpenOk;

                try // Don't care about validation result but only about success of deserialization
                {
                    // Validate throws when any message was collected. The catch drops the
                    // exception but the messages stay in ErrorMessage, so a file that fails the
                    // schema still loads and reports why.
                    Validate();
                }
                catch
                {
                }

                _docRootNode = _xmlDocument.DocumentElement;
                // A missing node gives null here, so the next line throws NullReferenceException,
                // which the outer catch records and rethrows.
                _configurationNode = _docRootNode.SelectSingleNode(_configurationXPathExpression);
                ConfigurationNodeRootAttribute = new XmlRootAttribute(_configurationNode.LocalName);
                ConfigurationNodeRootAttribute.Namespace = _docRootNode.NamespaceURI;

                // A fresh instance on each Read, so values from an earlier load are not carried
                // into this one.
                Configuration = new Configuration();
                Deserialize();

                try // Don't care about data type validation result but only about success of deserialization
                {
                    // ErrorMessage may already hold schema messages, so this call throws whenever
                    // the schema check found anything, even if every argument is valid; both cases
                    // are ignored here.
                    ValidateDataTypes();
                }
                catch
                {
                }

                // Attached last, so setting values during Deserialize does not count as a change.
                InstallPropertyChangedEventHandler();
            }
            catch (Exception exception)
            {
                // Failures outside the two ignored checks, such as a load error or a missing node,
                // are recorded and rethrown.
                AppendErrorMessage(exception.Message);
                throw;
            }
        }

        public virtual void Write()
        {
            MemoryStream streamToWrite = null;
            StreamReader streamReader = null;

            try
            {
                ErrorMessage = null;
                streamToWrite = new MemoryStream();
                // The subclass writes the configuration XML into the memory stream.
                Serialize(streamToWrite);

                // Serialize leaves the position at the end; without rewinding, ReadToEnd would
                // return an empty string.
                streamToWrite.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(streamToWrite);

                var navigator = _xmlDocument.CreateNavigator();
                // Looked up again from the current document, because each Write replaces the node.
                navigator = navigator.SelectSingleNode(_configurationXPathExpression);
                // Replaces the old configuration node with the serialized text and leaves the rest
                // of the document as it was loaded.
                navigator.ReplaceSelf(streamReader.ReadToEnd());

                // Both checks run before the save; if either throws, the save is skipped and
                // HasChanged keeps its value.
                ValidateDataTypes();
                Validate();
                _textOperationsWrapper.SaveXmlDocument(Filename, _xmlDocument, _gzipped);

                // Cleared only after the save has succeeded.
                HasChanged = false;
            }
            catch (Exception exception)
            {
                AppendErrorMessage(exception.Message);
                throw;
            }
            finally
            {
                // Closing the reader also closes the memory stream, so the second Close on the
                // stream has no further effect.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (streamToWrite != null)
                {
                    streamToWrite.Close();
                }
            }
        }

        protected T Deserialize<T>()
        {
            // Deserializes the configuration node as type T. The root attribute from Read tells
            // the serializer which element name and namespace to expect, so T need not match the
            // node's name.
            var serializer = new XmlSerializer(typeof(T), ConfigurationNodeRootAttribute);
            return (T)serializer.Deserialize(new XmlNodeReader(_configurationNode));
        }

        protected void Serialize<T>(Stream stream, T config)
        {
            var serializer = new XmlSerializer(typeof(T), ConfigurationNodeRootAttribute);
            var ns = new XmlSerializerNamespaces();
            // Maps the empty prefix to the node's namespace, so the output uses a default
            // namespace declaration rather than a generated prefix.
            ns.Add("", ConfigurationNodeRootAttribute.Namespace);
            serializer.Serialize(stream, config, ns);
        }

        private void Validate()
        {
            // With no schema given, only messages collected earlier decide the outcome.
            if (_xmlSchemaSet.Count > 0)
            {
                var xmlRootNode = _xmlDocument.DocumentElement;
                var configNode = xmlRootNode.SelectSingleNode(_configurationXPathExpression);
                // Validates only the configuration node's subtree. Each problem is appended by the
                // callback rather than thrown, so all of them are collected in one pass.
                _xmlDocument.Validate((_, e) => AppendErrorMessage(e.Message), configNode);
            }
            // Also true for messages collected before this call, so any earlier error makes
            // Validate throw.
            if (ErrorMessage != null)
            {
                throw new TargetException(ErrorMessage);
            }
        }

        private void ValidateDataTypes()
        {
            // Skipped without a validator or without commands, though messages collected earlier
            // still cause the throw below.
            if (HasCommands && _validator != null)
            {
                foreach (var command in Configuration.Commands.Command)
                {
                    // A command without arguments is treated as an empty list.
                    foreach (var arg in command.Arg ?? Enumerable.Empty<Arg>())
                    {
                        // Converts the argument item to its text form, which is passed to the
                        // validator together with the item.
                        string argValue = ConfigFileElementsHelper.GetStringArg(arg.Item);
                        try
                        {
                            _validator.Validate(argValue, arg.Item);
                        }
                        catch (Exception exception)
                        {
                            // Continues after a failed argument so one pass reports all of them.
                            // For example, command description Speed, argument Limit, value abc
                            // and message Invalid give "Speed, Limit: abc, Invalid".
                            AppendErrorMessage(command.Descr.Value + ", " + arg.Descr.Value + ": " + argValue + ", " + exception.Message);
                        }
                    }
                }
            }
            if (ErrorMessage != null)
            {
                throw new TargetException(ErrorMessage);
            }
        }

        /// <summary>
        /// Install the PropertyChanged event handler
        /// </summary>
        protected virtual void InstallPropertyChangedEventHandler()
        {
            // Nothing to attach before the first Read. The method is virtual, so subclasses can
            // attach further objects of their own.
            if (Configuration == null)
            {
                return;
            }

            if (Configuration.Header != null)
            {
                InstallHeaderPropertyChangedEventHandler(Configuration.Header);
            }

            if (HasCommands)
            {
                foreach (var command in Configuration.Commands.Command)
                {
                    InstallCommandPropertyChangedEventHandler(command);
                }
            }
        }

        /// <summary>
        /// Install the event handler
        /// </summary>
        /// <param name="command"></param>
        protected void InstallCommandPropertyChangedEventHandler(Command command)
        {
            // Each object in the command is subscribed on its own so that edits at any level reach
            // PropertyChangedEvent; null members are skipped.
            if (command.Routine != null)
            {
                command.Routine.PropertyChanged += PropertyChangedEvent;
            }

            if (command.Arg != null)
            {
                foreach (var arg in command.Arg)
                {
                    if (arg != null)
                    {
                        arg.PropertyChanged += PropertyChangedEvent;
                        if (arg.Item != null)
                        {
                            // Dispatch is by exact runtime type name, so an item of any other
                            // type, including a subtype of a listed one, gets only the Arg-level
                            // subscription above. Every listed type except ArgBool also has its
                            // Value object subscribed when present.
                            switch (arg.Item.GetType().Name)
                            {
                                case "ArgBool":
                                    var argBool = arg.Item as ArgBool;
                                    argBool.PropertyChanged += PropertyChangedEvent;
                                    break;
                                case "ArgInt":
                                    var argInt = arg.Item as ArgInt;
                                    argInt.PropertyChanged += PropertyChangedEvent;
                                    if (argInt.Value != null)
                                    {
                                        argInt.Value.PropertyChanged += PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgDouble":
                                    var argValue = arg.Item as ArgDouble;
                                    argValue.PropertyChanged += PropertyChangedEvent;
                                    if (argValue.Value != null)
                                    {
                                        argValue.Value.PropertyChanged += PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgString":
                                    var argString = arg.Item as ArgString;
                                    argString.PropertyChanged += PropertyChangedEvent;
                                    if (argString.Value != null)
                                    {
                                        argString.Value.PropertyChanged += PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgIP":
                                    var argIP = arg.Item as ArgIP;
                                    argIP.PropertyChanged += PropertyChangedEvent;
                                    if (argIP.Value != null)
                                    {
                                        argIP.Value.PropertyChanged += PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgEnumeration":
                                    var argEnumeration = arg.Item as ArgEnumeration;
                                    argEnumeration.PropertyChanged += PropertyChangedEvent;
                                    if (argEnumeration.Value != null)
                                    {
                                        argEnumeration.Value.PropertyChanged += PropertyChangedEvent;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            if (command.Execute != null)
            {
                command.Execute.PropertyChanged += PropertyChangedEvent;
            }

            if (command.Component != null)
            {
                command.Component.PropertyChanged += PropertyChangedEvent;
            }

            if (command.Descr != null)
            {
                command.Descr.PropertyChanged += PropertyChangedEvent;
            }

            if (command.EvalRet != null)
            {
                command.EvalRet.PropertyChanged += PropertyChangedEvent;
            }

            // The command itself is subscribed last; the uninstall method mirrors this sequence.
            command.PropertyChanged += PropertyChangedEvent;
        }

        /// <summary>
        /// Installs the component's event handler
        /// </summary>
        /// <param name="component"></param>
        protected void InstallComponentPropertyChangedEventHandler(Component component)
        {
            // For subclasses that hold components: each Install call needs the matching Uninstall
            // call before the objects are dropped or replaced.
            if (component.Descr != null)
            {
                component.Descr.PropertyChanged += PropertyChangedEvent;
            }
            if (component.Installed != null)
            {
                component.Installed.PropertyChanged += PropertyChangedEvent;
            }
            if (component.Name != null)
            {
                component.Name.PropertyChanged += PropertyChangedEvent;
            }
            component.PropertyChanged += PropertyChangedEvent;
        }

        /// <summary>
        /// Install the event handler
        /// </summary>
        /// <param name="header"></param>
        private void InstallHeaderPropertyChangedEventHandler(Header header)
        {
            // The header's Descr and Name are subscribed when present, then the header itself.
            if (header.Descr != null)
            {
                header.Descr.PropertyChanged += PropertyChangedEvent;
            }
            if (header.Name != null)
            {
                header.Name.PropertyChanged += PropertyChangedEvent;
            }
            header.PropertyChanged += PropertyChangedEvent;
        }

        /// <summary>
        /// Uninstalls the event handler
        /// </summary>
        protected virtual void UninstallPropertyChangedEventHandler()
        {
            // Runs at the start of every Read and in Dispose; before the first Read there is
            // nothing to detach.
            if (Configuration == null)
            {
                return;
            }

            if (Configuration.Header != null)
            {
                UninstallHeaderPropertyChangedEventHandler(Configuration.Header);
            }

            if (HasCommands)
            {
                foreach (var command in Configuration.Commands.Command)
                {
                    UninstallCommandPropertyChangedEventHandler(command);
                }
            }
        }

        /// <summary>
        /// Uninstall the event handler
        /// </summary>
        /// <param name="command"></param>
        protected void UninstallCommandPropertyChangedEventHandler(Command command)
        {
            // Must remove exactly what InstallCommandPropertyChangedEventHandler added. A member
            // attached there but not removed here keeps the old graph raising changes on this file
            // after a reload.
            if (command.Routine != null)
            {
                command.Routine.PropertyChanged -= PropertyChangedEvent;
            }

            if (command.Arg != null)
            {
                foreach (var arg in command.Arg)
                {
                    if (arg != null)
                    {
                        arg.PropertyChanged -= PropertyChangedEvent;
                        if (arg.Item != null)
                        {
                            // Same type-name dispatch as on the install side, so a new argument
                            // type has to be added to both switches.
                            switch (arg.Item.GetType().Name)
                            {
                                case "ArgBool":
                                    var argBool = arg.Item as ArgBool;
                                    argBool.PropertyChanged -= PropertyChangedEvent;
                                    break;
                                case "ArgInt":
                                    var argInt = arg.Item as ArgInt;
                                    argInt.PropertyChanged -= PropertyChangedEvent;
                                    if (argInt.Value != null)
                                    {
                                        argInt.Value.PropertyChanged -= PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgDouble":
                                    var argValue = arg.Item as ArgDouble;
                                    argValue.PropertyChanged -= PropertyChangedEvent;
                                    if (argValue.Value != null)
                                    {
                                        argValue.Value.PropertyChanged -= PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgString":
                                    var argString = arg.Item as ArgString;
                                    argString.PropertyChanged -= PropertyChangedEvent;
                                    if (argString.Value != null)
                                    {
                                        argString.Value.PropertyChanged -= PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgIP":
                                    var argIP = arg.Item as ArgIP;
                                    argIP.PropertyChanged -= PropertyChangedEvent;
                                    if (argIP.Value != null)
                                    {
                                        argIP.Value.PropertyChanged -= PropertyChangedEvent;
                                    }
                                    break;
                                case "ArgEnumeration":
                                    var argEnumeration = arg.Item as ArgEnumeration;
                                    argEnumeration.PropertyChanged -= PropertyChangedEvent;
                                    if (argEnumeration.Value != null)
                                    {
                                        argEnumeration.Value.PropertyChanged -= PropertyChangedEvent;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            if (command.Execute != null)
            {
                command.Execute.PropertyChanged -= PropertyChangedEvent;
            }

            if (command.Component != null)
            {
                command.Component.PropertyChanged -= PropertyChangedEvent;
            }

            if (command.Descr != null)
            {
                command.Descr.PropertyChanged -= PropertyChangedEvent;
            }

            if (command.EvalRet != null)
            {
                command.EvalRet.PropertyChanged -= PropertyChangedEvent;
            }

            command.PropertyChanged -= PropertyChangedEvent;
        }

        /// <summary>
        /// Uninstalls the component's event handler
        /// </summary>
        /// <param name="component"></param>
        protected void UninstallComponentPropertyChangedEventHandler(Component component)
        {
            // Counterpart of InstallComponentPropertyChangedEventHandler for the same three
            // children and the component itself.
            if (component.Descr != null)
            {
                component.Descr.PropertyChanged -= PropertyChangedEvent;
            }
            if (component.Installed != null)
            {
                component.Installed.PropertyChanged -= PropertyChangedEvent;
            }
            if (component.Name != null)
            {
                component.Name.PropertyChanged -= PropertyChangedEvent;
            }
            component.PropertyChanged -= PropertyChangedEvent;
        }

        /// <summary>
        /// Uninstalls the event handler
        /// </summary>
        /// <param name="header"></param>
        private void UninstallHeaderPropertyChangedEventHandler(Header header)
        {
            if (header.Descr != null)
            {
                header.Descr.PropertyChanged -= PropertyChangedEvent;
            }
            if (header.Name != null)
            {
                header.Name.PropertyChanged -= PropertyChangedEvent;
            }
            header.PropertyChanged -= PropertyChangedEvent;
        }

        /// <summary>
        /// The event handler for property's changed event (something changed in the config file)
        /// </summary>
        /// <param name="config"></param>
        /// <param name="args"></param>
        protected void PropertyChangedEvent(object config, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Sender and arguments are ignored: any property change anywhere in the graph counts
            // as a change to the file.
            HasChanged = true;
            RaiseConfigFileChanged();
        }

        /// <summary>
        /// Raise configFileChanged event
        /// </summary>
        private void RaiseConfigFileChanged()
        {
            // The local copy ensures that a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            var eventHandlerCopy = ConfigFileChanged;
            if (eventHandlerCopy != null)
            {
                eventHandlerCopy(this);
            }
        }

        /// <summary>
        /// Append an error message
        /// </summary>
        /// <param name="errorMessage"></param>
        private void AppendErrorMessage(string errorMessage)
        {
            var message = ErrorMessage;
            // Every message starts on a new line, including the first, since a null ErrorMessage
            // concatenates as empty. With Filename dir/CAN1_IO.xml and message Bad value, the
            // result is a newline followed by "CAN1_IO.xml: Bad value".
            ErrorMessage = message + "\n" + Path.GetFileName(Filename) + ": " + errorMessage;
        }
    }
}
