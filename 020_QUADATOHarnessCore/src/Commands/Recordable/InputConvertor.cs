/*
 * Converts between data objects and recorded Input objects in both directions, using two lookup
 * tables that the static constructor fills once and that are only read afterwards. ToInput and
 * ToObject pick a converter by the argument's exact runtime type, so a subclass of a registered
 * type finds no entry. The tables are not mirror images: Matrix4 becomes a SnappedPositionInput,
 * but TransformationInput and CPathPositionInput convert only toward data. Some converters call
 * ToObject again on nested inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    /// <summary> Provides a type for converting specific inputs to data and vice versa. </summary>
    public static class InputConvertor
    {
        /// <summary>
        /// Maps an Input's exact runtime type to a function that builds the matching data object;
        /// each function casts its argument to that key type.
        /// </summary>
        private static readonly Dictionary<Type, Func<Input, object>> _toObject;
        /// <summary>
        /// Maps a data object's exact runtime type to a function that builds its Input; boxed
        /// values such as float and Keys are found by their own type, so a double would not match
        /// the float entry.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, Input>> _toInput;

        /// <summary>
        /// Runs once before the first use of either method, so both tables are complete before any
        /// lookup.
        /// </summary>
        static InputConvertor()
        {
            _toInput = new Dictionary<Type, Func<object, Input>>
                       {
                           { typeof(Point3), pt =>
                                             {
                                                 // The coordinates are widened to double for the
                                                 // input; converting back to float in ToObject gives
                                                 // the same values, because every float is exactly
                                                 // representable as a double.
                                                 Point3 point = (Point3)pt;

                                                 return new PointInput((double)point.x, (double)point.y, (double)point.z);
                                             } },
                           { typeof(Vector3), vector =>
                                              {
                                                  Vector3 vec3 = (Vector3)vector;

                                                  return new VectorInput(vec3.x, vec3.y, vec3.z);
                                              } },
                           { typeof(AbortData), d => new AbortInput() },
                           { typeof(ProceedData), _ => new ProceedInput() },
                           { typeof(FilePathData), fpd => new FilePathInput((string)(FilePathData)fpd) },
                           { typeof(FilePathsData), fpsd => new FilePathsInput((FilePathsData)fpsd) },

                           { typeof(GUIDVer), gv => new LibraryPartInput((GUIDVer)gv) },
                           { typeof(GUIDVerLinkEntryList), gvs => new LinkedPartsInput((GUIDVerLinkEntryList)gvs) },
                           { typeof(AsmCompositionData), cname => new AsmCompositionInput((AsmCompositionData)cname) },

                           { typeof(Matrix4), m => new SnappedPositionInput((Matrix4)m) },

                           { typeof(NameData), i => new NameInput((string)(NameData)i) },

                           { typeof(RPConnectorDefinition), rpc => ((RPConnectorDefinition)rpc).ToInput() },
                           { typeof(RPSpliceDefinition), rpc => ((RPSpliceDefinition)rpc).ToInput() },
                           { typeof(RPLightDefinition), rpc => ((RPLightDefinition)rpc).ToInput() },
                           { typeof(RPResistorDefinition), rpc => ((RPResistorDefinition)rpc).ToInput() },
                           { typeof(RPCapacitorDefinition), rpc => ((RPCapacitorDefinition)rpc).ToInput() },
                           { typeof(RPFuseDefinition), rpc => ((RPFuseDefinition)rpc).ToInput() },
                           { typeof(RPWireDefinition), rpc => ((RPWireDefinition)rpc).ToInput() },
                           { typeof(RPCableDefinition), rpc => ((RPCableDefinition)rpc).ToInput() },
                           { typeof(RPFlatCableDefinition), rpc => ((RPFlatCableDefinition)rpc).ToInput() },
                           { typeof(RPLoopDefinition), rpc => ((RPLoopDefinition)rpc).ToInput() },

                           { typeof(CameraBase), cb => new CameraInput((CameraBase)cb) },
                           { typeof(Keys), ki => new KeyInput((Keys)ki) },
                           { typeof(FlexColor), ci => new ColorInput((FlexColor)ci) },

                           { typeof(ValueHolderLight), vhli => new ValueHolderLightInput((ValueHolderLight)vhli) },
                           { typeof(SymbolDerivationSettings), sdsi => new SymbolDerivationSettingsInput((SymbolDerivationSettings)sdsi) },
                           { typeof(SymbolDerivationData), sdd => new SymbolDerivationFormInput((SymbolDerivationData)sdd) },
                           { typeof(DummyData), dd => new DummyInput() },
                           { typeof(float), dd => new DistanceInput((float)dd) },
                       };

            // Some converters here call ToObject again for nested inputs, which works because the
            // table is filled before any of them can run.
            _toObject = new Dictionary<Type, Func<Input, object>>
                        {
                            { typeof(PointInput), i =>
                                                  {
                                                      PointInput pi = (PointInput)i;

                                                      // Narrowing to float can round doubles that did not
                                                      // come from a Point3, so an input edited to 0.1
                                                      // comes back as the nearest float.
                                                      return new Point3((float)pi.X, (float)pi.Y, (float)pi.Z);
                                                  } },
                            { typeof(VectorInput), i =>
                                                   {
                                                       VectorInput vi = (VectorInput)i;

                                                       return new Vector3((float)vi.X, (float)vi.Y, (float)vi.Z);
                                                   } },
                            { typeof(AbortInput), i => new AbortData() },
                            { typeof(ProceedInput), i => new ProceedData() },
                            { typeof(FilePathInput), i => new FilePathData(((FilePathInput)i).FullPath) },
                            { typeof(FilePathsInput), i => new FilePathsData(((FilePathsInput)i).Inputs.EmptyIfNull().Select(fpi => fpi.FullPath)) },

                            { typeof(LibraryPartInput), i => ((LibraryPartInput)i).ToGuidVer() },
                            { typeof(TransformationInput), i =>
                                                           {
                                                               TransformationInput ti = i as TransformationInput;

                                                               if (ti == null)
                                                               {
                                                                   return Matrix4.Identity;
                                                               }

                                                               // Both parts are converted through the table again
                                                               // and unboxed as Point3, so Translation and Rotation
                                                               // must convert to Point3, as a PointInput does.
                                                               Point3 translation = (Point3)ToObject(ti.Translation);
                                                               Point3 rotation = (Point3)ToObject(ti.Rotation);

                                                               // Matrix multiplication is not commutative, so
                                                               // swapping these operands changes the matrix
                                                               // whenever the rotation is not the identity.
                                                               return Matrix4.FromTranslation(translation.ToVector3()) * Matrix4.FromRotation(rotation.ToVector3());
                                                           } },
                            { typeof(LinkedPartsInput), lpi => ((LinkedPartsInput)lpi).ToEntryList() },
                            { typeof(AsmCompositionInput), cni => new AsmCompositionData(((AsmCompositionInput)cni).ToEntryList()) },

                            { typeof(SnappedPositionInput), i => ToObject(((SnappedPositionInput)i).Position) },
                            { typeof(CPathPositionInput), i => null },

                            { typeof(NameInput), i => new NameData(((NameInput)i).Name) },

                            { typeof(RPConnectorInput), rpc => RPConnectorDefinition.FromInput((RPConnectorInput)rpc) },
                            { typeof(RPSpliceInput), rpc => new RPSpliceDefinition((RPSpliceInput)rpc) },
                            { typeof(RPLightInput), rpc => new RPLightDefinition((RPLightInput)rpc) },
                            { typeof(RPResistorInput), rpc => new RPResistorDefinition((RPResistorInput)rpc) },
                            { typeof(RPCapacitorInput), rpc => new RPCapacitorDefinition((RPCapacitorInput)rpc) },
                            { typeof(RPFuseInput), rpc => new RPFuseDefinition((RPFuseInput)rpc) },
                            { typeof(RPWireInput), rpc => RPWireDefinition.FromInput((RPWireInput)rpc) },
                            { typeof(RPCableInput), rpc => RPCableDefinition.FromInput((RPCableInput)rpc) },
                            { typeof(RPFlatCableInput), rpc => RPFlatCableDefinition.FromInput((RPFlatCableInput)rpc) },
                            { typeof(RPLoopInput), rpc => RPLoopDefinition.FromInput((RPLoopInput)rpc) },

                            { typeof(CameraInput), cb =>
                                                   {
                                                       CameraInput input = (CameraInput)cb;

                                                       return new CameraBase
                                                              {
                                                                  Position = input.CameraPosition.ToPoint(),
                                                                  Target = input.CameraTarget.ToPoint(),
                                                                  Up = input.CameraUp.ToPoint().ToVector3(),
                                                                  Height = input.CameraHeight,
                                                                  Width = input.CameraWidth
                                                              };
                                                   } },
                            { typeof(KeyInput), ki => ((KeyInput)ki).Keys },
                            { typeof(ColorInput), ci => FlexColor.ParseHexStr(((ColorInput)ci).Color) },

                            { typeof(ValueHolderLightInput), vhli =>
                                                             {
                                                                 ValueHolderLightInput vli = vhli as ValueHolderLightInput;

                                                                 return new ValueHolderLight(vli.SIValue, vli.Unit);
                                                             } },
                            { typeof(SymbolDerivationSettingsInput), sdsi => ((SymbolDerivationSettingsInput)sdsi).ToSymbolDerivationSettings() },
                            { typeof(SymbolDerivationFormInput), sdfi => ((SymbolDerivationFormInput)sdfi).ToSymbolDerivationData() },
                            { typeof(DummyInput), di => new DummyData() },
                            { typeof(DistanceInput), distanceInput => ((DistanceInput)distanceInput).distance },
                        };
        }

        /// <summary> Converts the specific object into a <see cref="Input" /> . Returns null if there is no conversion available. </summary>
        public static Input ToInput(object value, bool assertConversion = true)
        {
            // A null value yields null at once and never reaches the assertion, even when
            // assertConversion is true.
            if (value == null)
            {
                return null;
            }

            // The lookup uses GetType, so only exact type matches succeed; a registered base type
            // does not cover its derived types.
            if (_toInput.TryGetValue(value.GetType(), out Func<object, Input> converter))
            {
                return converter(value);
            }

            // When assertConversion is false, an unregistered type silently yields null, so
            // callers must handle a null result.
            if (assertConversion)
            {
                // The message names the runtime type that has no entry in the table.
                RedPillMod.FailByPET("Failed to convert {0} to CommandInput".FormatMe(value.GetType().Name));
            }

            return null;
        }

        /// <summary>A point as its recorded input (017's input operators fill PointInput members with it).</summary>
        public static PointInput ToInput(Point3 value)
        {
            // The cast to object makes the call bind to the general overload; without it the call
            // would resolve to this method again and recurse forever.
            return (PointInput)ToInput((object)value);
        }

        /// <summary>A vector as its recorded input (017's input operators fill VectorInput members with it).</summary>
        public static VectorInput ToInput(Vector3 value)
        {
            // Same routing as the Point3 overload: the cast to object selects the table lookup,
            // and the Vector3 entry always returns a VectorInput, so the cast succeeds.
            return (VectorInput)ToInput((object)value);
        }

        /// <summary> Converts the <see cref="Input" /> into a data object. The return value depends on the number and type of values in the input. Returns null if there
        /// is no conversion. </summary>
        public static object ToObject(Input input, bool assertConversion = true)
        {
            // A null input yields null without asserting, just as ToInput does for a null value.
            if (input == null)
            {
                return null;
            }

            // A registered converter may itself return null, as the CPathPositionInput entry does,
            // so a null result does not by itself mean that the type had no entry.
            if (_toObject.TryGetValue(input.GetType(), out Func<Input, object> converter))
            {
                return converter(input);
            }

            if (assertConversion)
            {
                // Only reached for unregistered types; a registered converter that returns null
                // skips this call.
                RedPillMod.FailByPET("Failed to convert {0} to data object".FormatMe(input.GetType().Name));
            }

            // Also reached after the assertion call whenever that call returns normally.
            return null;
        }
    }
}
