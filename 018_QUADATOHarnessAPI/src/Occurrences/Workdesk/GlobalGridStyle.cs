/*
 * Wraps the global grid style of the workdesk and exposes grid spacing, line pattern, line
 * thickness, line color and face color as API properties. Each accessor gets the core
 * OccGridGlobal through HpdAccessBegin, which checks the API state, existence and registration,
 * and then calls HpdAccessEnd to refresh _ID from the core object. Setters capture the old value,
 * assign the new one, and pass the property name with the old and new values to
 * InvokePropertyStorageCommand. The two color setters assign by reflection and pass an editor
 * name; the others assign directly and pass null. User-defined properties are not supported, and
 * both of their accessors throw.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using AEnums = QUADATO.Harness.API.Common.Enums;
using APP = QUADATO.Harness.API.ApiProperties;
using XPR = QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class GlobalGridStyle : BaseWdOccurrence, Occurrences.Interfaces.IEnvironmentOccurrence
    {
        public APP.Transform2DProperty<APP.LengthProperty> Distance
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // Size_VH is indexed as a pair: element 0 becomes the first length of the 2D
                    // property and element 1 becomes the second.
                    var size = occ.Size_VH;
                    var ret = new APP.Transform2DProperty<APP.LengthProperty>(
                        new APP.LengthProperty(size[0]),
                        new APP.LengthProperty(size[1]));

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var oldSize = occ.Size_VH;
                    // The new holder list is built from the API value, and oldSize is captured
                    // before the assignment below.
                    var newSize = value.GetValueHolderList();

                    occ.Size_VH = newSize;

                    // The editor name argument is null here, unlike in the reflection-based color
                    // setters.
                    InvokePropertyStorageCommand(occ, "Size_VH", oldSize, newSize, null);

                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }


        public AEnums.ApiGridLinePattern LinePattern
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // PatternX is a core EPattern, and the cast to ApiGridLinePattern keeps its
                    // numeric value, so the two enums must match member by member in their
                    // underlying values.
                    var ret = occ.PatternX;

                    HpdAccessEnd(occ);
                    return (QUADATO.Harness.API.Common.Enums.ApiGridLinePattern)ret;
                }
                catch (Exception e)
                {
                    // The resolver gets the HpdApiNotInitializedException type as a second
                    // argument in LinePattern and LineThickness, while the other properties pass
                    // no type.
                    throw XPR.ResolveAllExceptions(e, typeof(API.Exceptions.HpdApiNotInitializedException));
                }
            }

            set
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var pt = occ.PatternX;
                    var pn = value;
                    // A numeric cast back to the core enum, the reverse of the getter's
                    // conversion.
                    occ.PatternX = (QUADATO.Harness.MathLib.Styling.EPattern)pn;

                    InvokePropertyStorageCommand(occ, "PatternX", pt, pn, null);
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e, typeof(API.Exceptions.HpdApiNotInitializedException));
                }
            }
        }


        public APP.UnsignedIntegerProperty LineThickness
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);
                    // The core Width_VH value is wrapped as an unsigned integer property.
                    var ret = new APP.UnsignedIntegerProperty(occ.Width_VH);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e, typeof(API.Exceptions.HpdApiNotInitializedException));
                }
            }

            set
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);
                    
                    var vo = occ.Width_VH;
                    // The API value is cast to int before it is assigned to Width_VH, and the old
                    // value vo is captured first.
                    var vn = (int)value.Value;
                    occ.Width_VH = vn;

                    InvokePropertyStorageCommand(occ, "Width_VH", vo, vn, null);
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e, typeof(API.Exceptions.HpdApiNotInitializedException));
                }
            }
        }


        public APP.ColorProperty LineColor
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var ret = new APP.ColorProperty(occ.LineColor);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    API.Common.Validations.ValidateNonNullArguments(() => new object[] { value });
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var color = occ.LineColor;
                    // The System.Drawing.Color held by value is wrapped in a new FlexColor; the
                    // cast throws if Value holds another type, and the exception goes through the
                    // resolver.
                    var tempColor = new FlexColor((System.Drawing.Color)value.Value);



                    // Assigned through PropertyInfo on the runtime type of occ, so the same
                    // PropertyInfo can be checked for EditorAttribute below.
                    var pi = occ.GetType().GetProperty("LineColor");
                    pi.SetValue(occ, tempColor);
                    var attr = (EditorAttribute[])pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorName = pi.Name;
                    // The editor name is "LineColor" when the property carries an EditorAttribute,
                    // including an inherited one, and empty otherwise.
                    if (attr == null || attr.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(occ, pi.Name, color, tempColor, editorName);

                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }


        public APP.ColorProperty Color
        {
            get
            {
                try
                {
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    // The API Color property maps to the core FaceColor, not to LineColor.
                    var ret = new APP.ColorProperty(occ.FaceColor);

                    HpdAccessEnd(occ);
                    return ret;
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }

            set
            {
                try
                {
                    API.Common.Validations.ValidateNonNullArguments( () => new object[] { value });
                    var occ = HpdAccessBegin(AEnums.ApiDataReaderRequest.Common);

                    var color = occ.FaceColor;
                    var tempColor = new FlexColor((System.Drawing.Color)value.Value);


                    // Follows the same reflection and editor name sequence as LineColor, applied
                    // to FaceColor.
                    var pi = occ.GetType().GetProperty("FaceColor");
                    pi.SetValue(occ, tempColor);
                    var attr = (EditorAttribute[])pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    var editorName = pi.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        editorName = string.Empty;
                    }
                    InvokePropertyStorageCommand(occ, pi.Name, color, tempColor, editorName);

                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw XPR.ResolveAllExceptions(e);
                }
            }
        }

        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors always throw PropertyDoesNotExistException through the resolver, so
            // code that handles occurrences generally must expect this for a grid style.
            get { throw XPR.ResolveAllExceptions(new API.Exceptions.PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(API.Exceptions.PropertyDoesNotExistException)); }
            set { throw XPR.ResolveAllExceptions(new API.Exceptions.PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(API.Exceptions.PropertyDoesNotExistException)); }
        }



        internal GlobalGridStyle(string id) : base(id) { }

        /// <summary>
        /// Runs the same checks in the same order as the other workdesk occurrences, but the ID
        /// must resolve to an OccGridGlobal.
        /// </summary>
        internal OccGridGlobal HpdAccessBegin(AEnums.ApiDataReaderRequest dataRequest)
        {
            if (API.HpdApi.GetInstance().Status != API.HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccGridGlobal;

            if (occ == null)
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        /// <summary>
        /// Copies the core object's ID back into _ID; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccGridGlobal hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
