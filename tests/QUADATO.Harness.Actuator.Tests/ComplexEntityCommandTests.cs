/*
 * Two tests run a complex-entity create command through a CommandInvoker on a DesignedHarness
 * designer. Before that, they register the selector assembly's types and an IconProvider keyed to
 * the designer's tree view in SimpleIoCContainer. After the command's exposed "nxt" action runs,
 * exactly one OccComplexEntity must hold X1 and X2. The first test checks that undo removes it and
 * redo brings back the same instance; the second checks the designer's state at each Occ_Added
 * event raised for it during redo.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tests;
using Xunit;

namespace QUADATO.Harness.Actuator.Tests
{
    /// <summary>A complex entity made of selected occurrences through the command invoker, as the designer screen runs it.</summary>
    [Collection("FlexProject")]
    public class ComplexEntityCommandTests
    {
        [Fact]
        public void ComplexEntityIsMadeOfTheSelectedOccurrencesAndUndone()
        {
            // Behind the licence check (the stand-in refuses): the work behind it runs directly.
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            // As the program's assembly loading does: the screens' [IoCRegister] types (the entity selector).
            foreach (Type t in typeof(QUADATO.Harness.AppCore.ActuatorControls.OccurrenceSelectorControl).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            // The icon list lives only as long as this block, and the IconProvider factory
            // registered below closes over it.
            using (var h = new DesignedHarness())
            using (var icons = new ImageList())
            {
                // As the designer screen (021 ctrl3Dwnd) registers its tree-view icons for its designer.
                SimpleIoCContainer.Register(typeof(IconProvider), LifeDefinition.Singleton, () => new IconProvider(icons, o => 0), FlexBaseOrganizer.GetTreeviewIoCKey(h.Designer));
                var invoker = new CommandInvoker();
                var create = new CmdD3DComplexEntityCreate(h.Designer, new BaseOccurrence[] { h.X1, h.X2 });
                // The entity is not checked after execution alone; it is asserted only once the
                // exposed action has run.
                invoker.ExecuteCommand(create);
                // The user accepts the occurrences the selector shows (its Proceed button).
                create.ExposedMainActions.Single(a => a.ID == "nxt").Action.DoExecute();
                // Assert.Single both checks that there is exactly one complex entity and returns
                // it, so later checks compare against this instance.
                var ce = Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccComplexEntity>());
                Assert.Contains(h.X1, ce.GetAllOccurrences());
                Assert.Contains(h.X2, ce.GetAllOccurrences());

                // Undo must take the entity out of the organizer. Redo must put back this very
                // object, which Assert.Same checks by reference.
                invoker.Undo();
                Assert.Empty(h.Designer.GetOrganizerOccurrences().OfType<OccComplexEntity>());
                invoker.Redo();
                Assert.Same(ce, Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccComplexEntity>()));
                // Membership is checked again after redo, so redo has to restore the entity's
                // members too.
                Assert.Contains(h.X2, ce.GetAllOccurrences());
            }
        }

        [Fact]
        public void RedoLoadsTheEntityIntoTheTreeOnceTheDesignerHoldsItAndItsMembers()
        {
            Assert.Equal(LAMPA_STATES.NotOk, Lamparna.Instance.ZapalApp());
            foreach (Type t in typeof(QUADATO.Harness.AppCore.ActuatorControls.OccurrenceSelectorControl).Assembly.GetTypes())
                SimpleIoCContainer.TryRegisterType(t);
            using (var h = new DesignedHarness())
            using (var icons = new ImageList())
            {
                SimpleIoCContainer.Register(typeof(IconProvider), LifeDefinition.Singleton, () => new IconProvider(icons, o => 0), FlexBaseOrganizer.GetTreeviewIoCKey(h.Designer));
                var invoker = new CommandInvoker();
                var create = new CmdD3DComplexEntityCreate(h.Designer, new BaseOccurrence[] { h.X1, h.X2 });
                invoker.ExecuteCommand(create);
                create.ExposedMainActions.Single(a => a.ID == "nxt").Action.DoExecute();
                var ce = Assert.Single(h.Designer.GetOrganizerOccurrences().OfType<OccComplexEntity>());
                // The expected member count is taken while the entity is known to be complete,
                // before undo removes it.
                int members = ce.GetAllOccurrences().Count();
                invoker.Undo();

                // What the designer holds each time the tree view is told to show the entity.
                var seen = new System.Collections.Generic.List<(bool, int)>();
                // Other Occ_Added events are ignored. For the entity, matched by reference as the
                // first data item, each event records whether the designer already registers it
                // and how many members it has.
                EPEventHandler added = (s, e) => { if (e.Data.Length > 0 && e.Data[0] == ce) seen.Add((h.Designer.IsOccRegistered(ce), ce.GetAllOccurrences().Count())); };
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_Added, added);
                // DeRegister runs in finally so a failing redo does not leave the handler on the
                // shared EventProvider singleton.
                try { invoker.Redo(); }
                finally { Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_Added, added); }
                // NotEmpty stops an empty list from passing Assert.All vacuously; every recorded
                // pair must then be (true, members).
                Assert.NotEmpty(seen);
                Assert.All(seen, x => Assert.Equal((true, members), x));
            }
        }
    }
}
