using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.MathLib.Styling;
using HpDRPResistorDefinition = QUADATO.Harness.Core.DataStructures.RPResistorDefinition;

namespace QUADATO.Harness.API.DataStructures.RapidPrototypes
{
    /// <summary>
    /// Represents Resistor definition for rapid prototyping.
    /// </summary>
    /// <example>
    /// First create an resistor definition class and assign it to active project before placing a resistor.
    /// To create new instance of <see cref="RapidResistorDefinition"/> use
    /// <code>
    /// RapidResistorDefinition rResis = new RapidResistorDefinition();
    /// </code>
    /// <para>
    /// <see cref="RapidResistorDefinition()"/> will create an instance of rapid definition class with default values stored in settings file.
    /// Stored settings file is HpDGeneral.hpconfig.
    /// </para>
    /// <para>
    /// To modify current poperties use ractangle brackets and assing new value or use one of properties.
    /// <code>
    /// rResis.Size[SizeUnits.Millimeters] = 5d; //Sets Size property and assigns value of 15mm.
    /// 
    /// /// <see cref="System.Drawing.Color"/> types can be adjust with use of build-in class Colors
    /// <code>
    /// rRact.Color = Color.Azure;
    /// </code>
    /// </para>
    /// Uint properties are for example: <see cref="PinCount"/>
    /// <code>
    /// rResis.PinCount = 3; //Sets PinCount property. rResis.PinCount must be an positive integer. 
    /// 
    /// </code>
    /// <para>
    /// PinCount is number of endpoints for definition: For simple wire there is two endpoints in reseistor it's three
    /// </para>
    /// <para>
    /// Attempt to assign a negative value or zero to <see cref="Size"/> will throw an exception of <see cref="ArgumentException" /> class.
    /// Using a negative value as a PinCount will also throw an exception of <see cref="ArgumentException" /> class.
    /// </para>
    /// <para>
    /// To assing new definition to current project use
    /// <code>
    /// HpdApi hpdApi = HpdApi.GetInstance();
    /// hpdApi.CurrentProject.RapidResistorDefinition = rResis;
    /// </code>
    /// </para>
    /// </example>
    public class RapidResistorDefinition : RapidSpecialComponentDefinition
    {
        /// <summary>
        /// Creates an instance of <see cref="RapidResistorDefinition"/> with default values stored in Hpd.
        /// If current project is not open the program will throw an <see cref="NullReferenceException"/>
        /// </summary>
        public RapidResistorDefinition()
        {
            // Throws ProjectNotOpenedException when no project is open.
            var hpdDef = GetProjectSettings().RPResistorDefinition;
            FillProperty(hpdDef);
        }

        /// <summary>
        /// Builds the wrapper from an existing core definition without reading the project
        /// settings.
        /// </summary>
        internal RapidResistorDefinition(HpDRPResistorDefinition definition)
        {
            // This goes through the Size setter, so a stored size of zero or less throws an
            // ArgumentException.
            FillProperty(definition);
        }

        /// <summary>
        /// Converts back to the core type. Color alpha is dropped and PinCount is stored as a
        /// decimal property.
        /// </summary>
        internal override Core.DataStructures.RPSpecialComponentDefinition GetHpdDefinition()
        {
            var hpdResistorDefinition = new HpDRPResistorDefinition
            {
                Size = ApiObjectFactory.CreateHpDProperty(Size),
                Color = FlexColor.FromRGB255(Color.R, Color.G, Color.B),
                PinCount = ApiObjectFactory.CreateHpDProperty(new DecimalProperty(PinCount)),
                PinNamePrefix = PinNamePrefix,
                ShowBeforePlace = true
            };

            return hpdResistorDefinition;
        }
    }
}
