using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.LrsSystem.LangResImpl;

namespace QUADATO.Harness.Common.LrsSystem
{
    /// <summary>
    /// How a component is translated by its form's LangRes. One member per meaning.
    /// </summary>
    public enum LRSOption
    {
        /// <summary>Callers also spell it: Normal, None, Auto, Unknown, Automatic, Inherit, AutoInvariable.</summary>
        Default = 0,
        /// <summary>Callers also spell it: Yes, Modify, GUI, Toolbar, ObjectLRS, Lrsable, ByBinary, ENABLED, Enabled, Language, Text, TEXT, FontInclude, LRSAble, LRSableStd, Tool, lrsLRS, UseLRS, TextLiteral, UseLrsmember, SetNeutral, Force, LRSOptionEnabled, LRS_READABLE, FormOptions, Refresh, CreateNew, AllowTranslation, LRSUserValue, PropertyFull, PropDescription, Description, Command1, UseLanguageSetting, UseTypeLanguage, TRANSLATION, Autosize, ReferenceLRSable, Optional, AllowLRS, Custom, Caption, LRSable, LrsOnLoad, User0, LRSapp, LRS_Forced, PropertyText, PropertyReverse, StringTable, Controller, Required, Localize, Loca_Lrs_Properties, Reserved, AllowRename, UseLCHelper, HelpKeyword, CurrentValue, UseLanguageCode, HELPNODE, Items, Ctrl.</summary>
        Translate = 1,
        /// <summary>Callers also spell it: IGNORED, NonLRSable, No, Hidden, NotLRSable, DoNotUseLRS, LRS_NONE, KeepTextUnchanged, Never, NoText, ReadOnlyString, LRSableNoText, SkipProcessing, lrsNo_LRS, LRSDisAble, KeyReplacementDisallowed, DoNotTranslate, AllOff, NoLRSCaption, Disabled, LrsNotOnLoad, Off, DISABLED.</summary>
        Ignore = 2,
        /// <summary>Callers also spell it: FirstLevel, ParentOnly, CommonOnly.</summary>
        SelfOnly = 3,
        /// <summary>Callers also spell it: Both, SelfAndChildrens, All, AllOn, ControlInclude, ChildControl, ComponentsAndChilds.</summary>
        SelfAndChildren = 4,
        TextOnly = 5,
        /// <summary>Callers also spell it: ToolTip, Tooltip.</summary>
        ToolTipOnly = 6,
        /// <summary>Callers also spell it: Name, ObjectName, PropName.</summary>
        NameOnly = 7,
    }

    /// <summary>
    /// Translates the components of a form or control: each component registered with SetLRSable gets
    /// the texts LRS holds under Namespace, key "ControlClass.ComponentName.Property" (ControlClass is the
    /// parent's class name unless set), for the properties the Recipe names for its type. Runs in
    /// EndInit (unless CallInEndInit is false) and on LRS.Load.
    /// </summary>
    [ProvideProperty("LRSable", typeof(object))]
    public class LangRes : Component, ISupportInitialize, IExtenderProvider
    {
        private readonly Dictionary<object, LRSOption> _options = new Dictionary<object, LRSOption>();
        private string _controlClass;

        public LangRes()
        {
        }

        public LangRes(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>The form or control whose components are translated.</summary>
        public Control Parent { get; set; }

        /// <summary>The LRS section of the texts.</summary>
        public string Namespace { get; set; }

        /// <summary>First part of the keys; the parent's class name when not set.</summary>
        public string ControlClass
        {
            get { return _controlClass ?? (Parent != null ? Parent.GetType().Name : string.Empty); }
            set { _controlClass = value; }
        }

        public bool CallInEndInit { get; set; } = true;

        public bool CanExtend(object extendee)
        {
            return extendee is Control || extendee is Component;
        }

        public LRSOption GetLRSable(object component)
        {
            LRSOption option;
            return component != null && _options.TryGetValue(component, out option) ? option : LRSOption.Default;
        }

        public void SetLRSable(object component, LRSOption option)
        {
            if (component != null)
            {
                _options[component] = option;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (CallInEndInit)
            {
                Translate();
            }
        }

        /// <summary>
        /// Sets the translated texts of the registered components (children of controls too, unless
        /// the option says SelfOnly).
        /// </summary>
        public void Translate()
        {
            foreach (var pair in _options.ToList())
            {
                Translate(pair.Key, pair.Value);
            }
        }

        private void Translate(object component, LRSOption option)
        {
            if (option == LRSOption.Ignore)
            {
                return;
            }
            string name = ComponentName(component);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            foreach (string property in Recipe.DefaultRecipe.GetProperties(component.GetType()))
            {
                if ((option == LRSOption.TextOnly && property != "Text") || (option == LRSOption.ToolTipOnly && property != "ToolTipText")
                    || option == LRSOption.NameOnly && property != "Text")
                {
                    continue;
                }
                var prop = component.GetType().GetProperty(property);
                if (prop == null || prop.PropertyType != typeof(string) || !prop.CanWrite)
                {
                    continue;
                }
                string current = (string)prop.GetValue(component, null);
                string key = ControlClass + "." + name + (property == "Text" ? string.Empty : "." + property);
                string text = LRS.Instance[Namespace, key, current];
                if (text != current)
                {
                    prop.SetValue(component, text, null);
                }
            }
            var control = component as Control;
            if (control != null && option != LRSOption.SelfOnly)
            {
                foreach (Control child in control.Controls)
                {
                    if (!_options.ContainsKey(child) && option == LRSOption.SelfAndChildren)
                    {
                        Translate(child, LRSOption.Default);
                    }
                }
            }
        }

        private static string ComponentName(object component)
        {
            var control = component as Control;
            if (control != null)
            {
                return control.Name;
            }
            var item = component as ToolStripItem;
            if (item != null)
            {
                return item.Name;
            }
            var action = component as Actions.Action;
            if (action != null)
            {
                return action.Name;
            }
            var site = (component as IComponent) != null ? ((IComponent)component).Site : null;
            return site != null ? site.Name : null;
        }
    }
}

namespace QUADATO.Harness.Common.LrsSystem.LangResImpl
{
    /// <summary>
    /// Which string properties LangRes translates, by component type (a type inherits the properties
    /// of its base types). Text form: one line "TypeName: Prop1, Prop2" per type.
    /// </summary>
    public class Recipe
    {
        private static readonly Recipe _default = CreateDefault();
        private readonly Dictionary<string, List<string>> _properties = new Dictionary<string, List<string>>(System.StringComparer.Ordinal);

        public static Recipe DefaultRecipe
        {
            get { return _default; }
        }

        private static Recipe CreateDefault()
        {
            var recipe = new Recipe();
            recipe.Add(typeof(Control).Name, "Text");
            recipe.Add(typeof(ToolStripItem).Name, "Text", "ToolTipText");
            recipe.Add(typeof(ColumnHeader).Name, "Text");
            recipe.Add(typeof(Actions.Action).Name, "Text", "ToolTipText");
            return recipe;
        }

        /// <summary>Reads a recipe text; an empty text gives an empty recipe.</summary>
        public static Recipe Load(string text)
        {
            var recipe = new Recipe();
            if (string.IsNullOrEmpty(text))
            {
                return recipe;
            }
            foreach (string raw in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (line.Length == 0 || line.StartsWith("#") || colon <= 0)
                {
                    continue;
                }
                recipe.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToArray());
            }
            return recipe;
        }

        public void Add(string typeName, params string[] properties)
        {
            List<string> list;
            if (!_properties.TryGetValue(typeName, out list))
            {
                list = new List<string>();
                _properties[typeName] = list;
            }
            foreach (string p in properties)
            {
                if (!list.Contains(p))
                {
                    list.Add(p);
                }
            }
        }

        /// <summary>Adds the other recipe's properties to this one.</summary>
        public void MergeWith(Recipe other)
        {
            if (other == null)
            {
                return;
            }
            foreach (var pair in other._properties)
            {
                Add(pair.Key, pair.Value.ToArray());
            }
        }

        public IEnumerable<string> GetProperties(Type type)
        {
            var result = new List<string>();
            for (Type t = type; t != null; t = t.BaseType)
            {
                List<string> list;
                if (_properties.TryGetValue(t.Name, out list))
                {
                    result.AddRange(list.Where(p => !result.Contains(p)));
                }
            }
            return result;
        }
    }
}
