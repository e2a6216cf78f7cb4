using System;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Controls;
using Xunit;

// Windows Forms under Mono is not thread-safe: the test classes, several of which create controls, run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UiCommon.Tests
{
    // Data-point lists (browser dialog, trend item browser): each listed data point is one row, found again by its id
    // to show its value (to a user who may view it) and to be checked; an id that is not listed is refused.
    public class ItemListTests
    {
        [Fact]
        public void ListedDataPointsAreFoundByIdForValuesAndChecks()
        {
            var speed = new DataPointDescriptor(7) { Name = "speed", Unit = "rpm", DataType = CTDataType.Int32 };
            var torque = new DataPointDescriptor(8) { Name = "torque", Unit = "Nm", DataType = CTDataType.Int32 };
            var list = new ItemList();

            list.Items.ListDataPoints(new[] { speed, torque }, true);
            list.Items.SetDataPointValue(speed, new DataPointValueItem(1500, DateTime.Now));
            list.Items.InvertCheckedState(torque, true);

            Assert.Equal(1500, list.Items.GetDisplayedValue(7).Value);
            Assert.Null(list.Items.GetDisplayedValue(8));
            Assert.Throws<InvalidDataPointException>(() => list.Items.InvertCheckedState(new DataPointDescriptor(99), true));
        }

        [Fact]
        public void ValueIsShownOnlyToAUserWhoMayViewIt()
        {
            var speed = new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Int32 };
            var torque = new DataPointDescriptor(8) { Name = "torque", DataType = CTDataType.Int32, Roles = new[] { "Parameters: View Parameter Values Level 2" } };
            var list = new ItemList();
            ItemGridUtil.CurrentUser = new UserWithoutViewRoles(); // as the browser dialog sets it before listing

            list.Items.ListDataPoints(new[] { speed, torque }, true);
            list.Items.SetDataPointValue(speed, new DataPointValueItem(1500, DateTime.Now));
            list.Items.SetDataPointValue(torque, new DataPointValueItem(80, DateTime.Now));

            Assert.Equal("1500", list.GridControl.Rows[0].Cells["Value"].Text);
            Assert.Equal("", list.GridControl.Rows[1].Cells["Value"].Text);
        }

        // A signed-in user who holds no viewing level.
        private sealed class UserWithoutViewRoles : IUserManager
        {
            public event EventHandler<AuthenticationEventArgs> AuthenticationStatusChanged { add { } remove { } }

            public bool IsAdminOrInRole(string roleName)
            {
                return !roleName.StartsWith("Parameters: View Parameter Values");
            }
        }
    }
}
