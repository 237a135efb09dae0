/*
 * Adds rapid-prototype editing to API occurrences by creating one pin or one wire on a rapid part.
 * Each method casts the interface to BaseOccurrence, refuses non-rapid parts and opens access to
 * the project object. It then picks a creation command by the object's concrete type, runs it
 * through the designer's command invoker, ends access and wraps the created object with the
 * occurrence's factory. Any failure, including the NotSupportedException raised here, goes through
 * ExceptionResolver with NotSupportedException passed as an extra type.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Occurrences
{
    internal static class RapidPartExtension
    {
        internal static IPinBase AddPin(this IRPAddPin occurrence)
        {
            try
            {
                // The interface must be implemented by a BaseOccurrence; otherwise the cast throws
                // and is resolved in the catch block.
                var baseOccurrence = (BaseOccurrence)occurrence;
                if (!(bool) baseOccurrence.IsRapid.Value)
                {
                    throw new NotSupportedException("Method is not supported on non-rapid parts.");
                }

                var innerOccurrence = (BaseGraphOcc)baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                // The organizer must be a FlexDesigner, since its invoker runs the creation
                // command.
                var flexDesigner    = (FlexDesigner)innerOccurrence.ParentOrganizer;

                HpdOccurrence parentOfPins;
                // Connectors and special components each expose the parent under which new pins
                // are created, and any other type is rejected.
                switch (innerOccurrence)
                {
                    case OccConnector connector:
                        parentOfPins

                            = connector.ParentOfPins;
                        break;
                    case OccSpecialComponentBase component:
                        parentOfPins

                            = component.ParentOfPins;
                        break;
                    default:
                        throw new NotSupportedException("Unsupported type of occurrence.");
                }


                // Creates exactly one virtual pin under that parent.
                var command
                    = new CmdD3DCreateRPVirtualPin(flexDesigner, parentOfPins, 1);
                flexDesigner.CommandInvoker.ExecuteCommand(command);
                baseOccurrence.HpdAccessEnd(innerOccurrence);


                // Yields null when the factory's wrapper for the new object is not an IPinBase.
                return baseOccurrence._occFactory.GetApiOccurrence(command.CreatedOccurrence) as IPinBase;

            }
            catch (System.Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(NotSupportedException) });
            }
        }

        internal static IWireCommon AddWire(this IRPAddWire occurrence)
        {
            try
            {
                var baseOccurrence = (BaseOccurrence)occurrence;
                if (!(bool) baseOccurrence.IsRapid.Value)
                {
                    throw new NotSupportedException("Method is not supported on non-rapid parts.");
                }

                var innerOccurrence = (BaseGraphOcc)baseOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common);
                var flexDesigner    = (FlexDesigner)innerOccurrence.ParentOrganizer;

                HpdOccurrence wire;
                switch (innerOccurrence)
                {
                    // Forked cables get a latent wire under their top insulator, and flat cables
                    // get a virtual wire on the cable itself; each command creates one wire.
                    case OccCableForked forked:
                        var latentWireCommand
                            = new CmdD3DCreateRPLatentWire(flexDesigner, forked.GetTopInsulator(), 1);
                        flexDesigner.CommandInvoker.ExecuteCommand(latentWireCommand);
                        wire = latentWireCommand.CreatedOccurrence;
                        break;
                    case OccFlatCable cable:
                        var virtualWireCommand
                            = new CmdD3DCreateRPVirtualWire(flexDesigner, cable, 1);
                        flexDesigner.CommandInvoker.ExecuteCommand(virtualWireCommand);
                        wire = virtualWireCommand.CreatedOccurrence;
                        break;
                    default:
                        throw new NotSupportedException("Unsupported type of occurrence.");
                }

                baseOccurrence.HpdAccessEnd(innerOccurrence);

                // The as-cast gives null if the wrapped result is not an IWireCommon.
                return baseOccurrence._occFactory.GetApiOccurrence(wire) as IWireCommon;

            }
            catch (System.Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(NotSupportedException) });
            }
        }
    }
}
