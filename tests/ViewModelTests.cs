/*
 * Tests change notification and enum descriptions on WelneVikViewModule, and the three relay
 * command types from two namespaces. Each test builds its own objects, so none of them depend on
 * shared state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LanbeFen.GatingParamCtrls.ViewModel;
using LanbeFen.NovelCTParamCtrls.Command;
using Xunit;

namespace LanbeFen.Tests
{
    public class ViewModelTests
    {
        /// <summary>
        /// One member carries a Description attribute and one does not, so both branches of
        /// GetEnumDesc are exercised.
        /// </summary>
        private enum Sample
        {
            [Description("described")]
            WithDescription,
            WithoutDescription
        }

        [Fact]
        public void WelneVikPropertyRaisesPropertyChangedOnlyOnARealChange()
        {
            WelneVikViewModule module = new WelneVikViewModule();
            List<string> raised = new List<string>();
            module.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            module.HeartRate = 60;
            // Assigning the same value again must not raise a second notification.
            module.HeartRate = 60;
            // Setting nImagesPerCycle to 0 is expected to raise nothing, so the list must hold
            // only the first HeartRate change.
            module.nImagesPerCycle = 0;

            Assert.Equal(new[] { "HeartRate" }, raised);
        }

        [Fact]
        public void GetEnumDescGivesTheDescriptionOrTheName()
        {
            Assert.Equal("described", WelneVikViewModule.GetEnumDesc(Sample.WithDescription));
            Assert.Equal("WithoutDescription", WelneVikViewModule.GetEnumDesc(Sample.WithoutDescription));
        }

        [Fact]
        public void RelayCommandsRunTheActionAndFollowThePredicate()
        {
            object received = null;
            // The gating and CT RelayCommand classes share a name, so full names pick each one;
            // both take an action and an optional predicate.
            LanbeFen.GatingParamCtrls.ViewModel.RelayCommand gating = new LanbeFen.GatingParamCtrls.ViewModel.RelayCommand(p => received = p, p => p is int);
            gating.Execute(5);
            Assert.Equal(5, received);
            Assert.True(gating.CanExecute(1));
            Assert.False(gating.CanExecute("1"));
            // Without a predicate, CanExecute is true even for null.
            Assert.True(new LanbeFen.GatingParamCtrls.ViewModel.RelayCommand(p => { }).CanExecute(null));

            LanbeFen.NovelCTParamCtrls.Command.RelayCommand command = new LanbeFen.NovelCTParamCtrls.Command.RelayCommand(p => received = p, p => p is string);
            command.Execute("a");
            Assert.Equal("a", received);
            Assert.True(command.CanExecute("b"));
            Assert.False(command.CanExecute(2));
            Assert.True(new LanbeFen.NovelCTParamCtrls.Command.RelayCommand(p => { }).CanExecute(null));

            int runs = 0;
            // RelayCommandExc takes a parameterless action; Execute(null) still runs it once, and
            // CanExecute is true.
            RelayCommandExc exc = new RelayCommandExc(() => runs++);
            exc.Execute(null);
            Assert.Equal(1, runs);
            Assert.True(exc.CanExecute(null));
        }
    }
}
