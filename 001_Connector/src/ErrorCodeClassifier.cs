/*
 * Sorts error codes into severity groups held in four fixed sets that the constructor fills:
 * messages, warnings, debug codes and codes that stop generation. Each query is a membership test.
 * Anything outside the message, warning and debug sets counts as an error, including every
 * generation breaker and any code not listed at all. A code can thus be both an error and a
 * generation breaker, while warnings, debug codes and the single message code are never errors.
 */
using System.Collections.Generic;

namespace Connector
{
    public class ErrorCodeClassifier : IErrorCodeClassifier
    {
        private SortedSet<ErrorCodes> _generationBreakers;
        private SortedSet<ErrorCodes> _messages;
        private SortedSet<ErrorCodes> _warnings;
        private SortedSet<ErrorCodes> _debug;

        public ErrorCodeClassifier()
        {
            InitWarnings();
            InitGenerationBreakers();
            InitMesseges();
            // Filled last, but IsError reads this set too, so all four sets must exist before any
            // query is made.
            _debug = new SortedSet<ErrorCodes>() { ErrorCodes.PROCESSING_INSTRUCTION };
        }

        public bool IsDebug(ErrorCodes errorCode)
        {
            return _debug.Contains(errorCode);
        }

        public bool IsWarning(ErrorCodes erroCode)
        {
            return _warnings.Contains(erroCode);
        }

        public bool IsError(ErrorCodes errorCode)
        {
            // Example: PROJECT_LOCKED is in none of the three sets, so it is an error;
            // MACRO_COLLISION is a warning, so it is not.
            bool isError = !_messages.Contains(errorCode) && !_warnings.Contains(errorCode) && !IsDebug(errorCode);
            return isError;
        }

        public bool IsGenerationBreaker(ErrorCodes erroCode)
        {
            return _generationBreakers.Contains(erroCode);
        }

        public bool IsMessage(ErrorCodes erroCode)
        {
            return _messages.Contains(erroCode);
        }

        private void InitMesseges()
        {
            _messages = new SortedSet<ErrorCodes>()
            {
                ErrorCodes.GENERATION_WAS_CANCELLED_ON_FIRST_ERROR
            };
        }

        private void InitWarnings()
        {
            _warnings = new SortedSet<ErrorCodes>
            {
                ErrorCodes.INSTALLATIONSPACE_OVERWRITTEN,
                ErrorCodes.RAIL_IS_NOT_GENERATED_PLACEABLE_FUNCTIONS_ARE_NOT_SPECIFIED,
                ErrorCodes.RAIL_LENGTH_NOT_ENOUGH,
                ErrorCodes.RAIL_IS_DIAGONAL,
                ErrorCodes.GRAPHICAL_MATE_POSITION_NOT_INLINE,
                ErrorCodes.COMPONENT_WITH_GRAPHICAL_MATE_OUTSIDE_RAIL,
                ErrorCodes.CANNOT_CREATE_COMPONENT_WITH_MATE,
                ErrorCodes.PLACEABLE_FUNCTION_NOT_FOUND,
                ErrorCodes.MACRO_COLLISION
            };
        }

        private void InitGenerationBreakers()
        {
            // None of these codes is in the message, warning or debug sets, so IsError is also
            // true for each of them.
            _generationBreakers = new SortedSet<ErrorCodes>()
            {
                ErrorCodes.PROJECT_INCOMPATIBLE,
                ErrorCodes.PROJECT_UPGRADE_FAILED,
                ErrorCodes.PROJECT_NOT_OPEN,
                ErrorCodes.PROJECT_LOCKED_BY,
                ErrorCodes.PROJECT_LOCKED,
                ErrorCodes.API_EXCEPTION,
                ErrorCodes.PROJECT_NEEDS_UPGRADE,
                ErrorCodes.INVALID_PROJECT_HIERARCHY,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_FUNCTIONALASSIGNMENT,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_PLANT,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_PLACEOFINSTALLATION,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_LOCATION,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_INSTALLATIONNUMBER,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_DOCTYPE,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_USERDEFINED,
                ErrorCodes.INVALID_PROJECT_HIERARCHY_COUNTER
            };
        }

        protected List<ErrorCodes> GetListOfWarnings()
        {
            // Returns a new list in the set's sorted enum order, so callers can change it without
            // touching the classifier.
            return new List<ErrorCodes>(_warnings);
        }

        protected List<ErrorCodes> GetListOfGenerationBreakers()
        {
            return new List<ErrorCodes>(_generationBreakers);
        }
    }
}
