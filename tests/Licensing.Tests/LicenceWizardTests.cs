using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CodeMeter;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels;
using RENLEZA.Core.Log;
using Xunit;

namespace Licensing.Tests
{
    public class LicenceWizardTests : IDisposable
    {
        /// <summary>The controller's licence container as the wizard sees it (what 042's context handlers do over 095).</summary>
        private class ControllerContext : ILicenseContextHanlder
        {
            public byte[] Updated;
            public uint FirmCode { get { return 5000174; } }
            public void GetContext(Stream stream) { var b = Encoding.ASCII.GetBytes("CONTEXT"); stream.Write(b, 0, b.Length); }
            public void UpdateLicense(Stream stream) { var m = new MemoryStream(); stream.CopyTo(m); Updated = m.ToArray(); }
        }

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly LicenseCentralGateway _gateway = new LicenseCentralGateway(FreePort());
        private readonly ControllerContext _controller = new ControllerContext();
        private readonly InstallLicenseContext _context = new InstallLicenseContext(new Credentials { CustomerName = "c", UserName = "u", UserPassword = "p" });
        private bool? _dialogResult;
        private readonly InstallLicenseViewModel _wizard;

        public LicenceWizardTests()
        {
            Directory.CreateDirectory(_folder);
            var factory = new InstallationStepFactory(_context, new WibuLicenseStore(_gateway.Address, _controller.FirmCode), new WibuTicketsStore(),
                new LicenseInstallService(_controller, _gateway.Address, CTLog.Instance), _controller);
            _wizard = new InstallLicenseViewModel(r => _dialogResult = r, new InstallLicenseConductor(_context, factory));
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void ChooseWorkflow(WorkflowType type)
        {
            ((SelectWorkflowViewModel)_wizard.CurrentStep).WorkflowType = type;
            _wizard.Next();
        }

        [Fact]
        public void Offline_context_step_writes_the_controllers_context_file()
        {
            ChooseWorkflow(WorkflowType.GetContext);
            var step = (GetContextViewModel)_wizard.CurrentStep;
            step.FilePath = Path.Combine(_folder, "pec.txt");
            Assert.False(_wizard.CanGoNext());
            step.FilePath = Path.Combine(_folder, "pec.WibuCmRaC");
            _wizard.Next();
            Assert.Equal("CONTEXT", File.ReadAllText(step.FilePath));
            Assert.True(_dialogResult);
        }

        [Fact]
        public void Offline_update_step_applies_the_update_file_to_the_controller()
        {
            ChooseWorkflow(WorkflowType.UpdateLicense);
            var step = (UpdateLicenseViewModel)_wizard.CurrentStep;
            step.FilePath = Path.Combine(_folder, "pec.WibuCmRaU");
            Assert.False(_wizard.CanGoNext());
            File.WriteAllText(step.FilePath, "UPDATE");
            _wizard.Next();
            Assert.Equal("UPDATE", Encoding.ASCII.GetString(_controller.Updated));
            Assert.True(_dialogResult);
        }

        [Fact]
        public void Online_by_tickets_offers_no_licence_when_the_gateway_refuses()
        {
            ChooseWorkflow(WorkflowType.OnLineTickets);
            var step = (EnterTicketsViewModel)_wizard.CurrentStep;
            step.TicketsText = "not-a-ticket" + Environment.NewLine + "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE";
            Assert.Equal(new[] { "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE" }, step.GetTickets().Select(t => t.TicketText));
            _wizard.Next();
            Assert.False(_wizard.CanGoNext());
            Assert.True(_gateway.Calls > 0);
            Assert.Null(_dialogResult);
        }

        [Fact]
        public void Online_by_credentials_lists_tickets_but_the_gateway_gives_no_licence()
        {
            ChooseWorkflow(WorkflowType.OnLineCredentials);
            Assert.True(_wizard.CanGoNext());
            _wizard.Next();
            var tickets = (SelectTicketsViewModel)_wizard.CurrentStep;
            Assert.NotEmpty(tickets.SelectedTickets);
            _wizard.Next();
            Assert.False(_wizard.CanGoNext());
            Assert.True(_gateway.Calls >= tickets.SelectedTickets.Count());
        }

        [Fact]
        public void Install_against_the_refusing_gateway_marks_every_licence_failed()
        {
            var ticket = new Ticket("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE");
            var licences = new[] { new License(ticket, "Feature", 1, _controller.FirmCode, "", ""), new License(ticket, "Other", 2, _controller.FirmCode, "", "") };
            new LicenseInstallService(_controller, _gateway.Address, CTLog.Instance).Install(licences);
            Assert.All(licences, l => Assert.True(l.InstallationFailed));
            Assert.Null(_controller.Updated);
        }

        [Fact]
        public void Ticket_validator_rejects_malformed_tickets()
        {
            var validator = new TicketValidator();
            Assert.True(validator.Validate("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE").IsValid);
            Assert.False(validator.Validate("AAAAA-BBBBB-CCCCC-DDDDD").IsValid);
            Assert.False(validator.Validate("AAAAA-BBBBB-CCCCC-DDDDD-EEEE").IsValid);
        }

        [Fact]
        public void Credentials_validator_rejects_credentials_the_tickets_store_refuses()
        {
            var refusing = new RefusingTicketsStore();
            var result = new CredentialsValidator(refusing).Validate(new Credentials { UserName = "u", UserPassword = "p" });
            Assert.False(result.IsValid);
            Assert.True(new CredentialsValidator(new WibuTicketsStore()).Validate(new Credentials { UserName = "u", UserPassword = "p" }).IsValid);
        }

        private class RefusingTicketsStore : ITicketsStore
        {
            public System.Collections.Generic.IEnumerable<Ticket> ListTickets(Credentials credentials)
            {
                throw new WebException("refused");
            }
        }

        public void Dispose()
        {
            _gateway.Dispose();
            Directory.Delete(_folder, true);
        }
    }
}
