// Stand-in for the DevExpress editor registry (not the vendor's code): the classes registered per editor name,
// and the attributes the project's editor is marked with. Only what TickedZoomTrackBarControl.cs calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>
    /// Image indexes of the editors in the toolbox.
    /// </summary>
    [Description("Image indexes of the editors in the toolbox.")]
    public enum EditImageIndexes
    {
        /// <summary>The zoom track bar's image.</summary>
        ZoomTrackBar
    }

    /// <summary>
    /// The classes that make up one editor, registered under its name.
    /// </summary>
    [Description("The classes that make up one editor, registered under its name.")]
    public class EditorClassInfo
    {
        /// <summary>
        /// Initializes a new instance of the EditorClassInfo class.
        /// </summary>
        [Description("Initializes a new instance of the EditorClassInfo class.")]
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType,
            ZoomTrackBarPainter painter, bool designTimeVisible, EditImageIndexes imageIndex, Type accessibleType)
        {
            Name = name;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
        }

        /// <summary>
        /// Gets the editor's name.
        /// </summary>
        [Description("Gets the editor's name.")]
        public string Name { get; private set; }

        /// <summary>
        /// Gets the type of the editor's settings.
        /// </summary>
        [Description("Gets the type of the editor's settings.")]
        public Type PropertiesType { get; private set; }

        /// <summary>
        /// Gets the type of the editor's view info.
        /// </summary>
        [Description("Gets the type of the editor's view info.")]
        public Type ViewInfoType { get; private set; }
    }

    /// <summary>
    /// The registered editors, one per name: adding a name again replaces its entry.
    /// </summary>
    [Description("The registered editors, one per name.")]
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        /// <summary>
        /// Gets the editor registered under a name.
        /// </summary>
        [Description("Gets the editor registered under a name.")]
        public EditorClassInfo this[string name]
        {
            get
            {
                foreach (EditorClassInfo info in this)
                    if (info.Name == name)
                        return info;
                throw new ArgumentException("No editor is registered as " + name, "name");
            }
        }

        /// <summary>
        /// Adds an editor, replacing one registered under the same name.
        /// </summary>
        [Description("Adds an editor, replacing one registered under the same name.")]
        protected override void InsertItem(int index, EditorClassInfo item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == item.Name)
                {
                    SetItem(i, item);
                    return;
                }
            }
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// The registry of editors.
    /// </summary>
    [Description("The registry of editors.")]
    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();
        private readonly EditorClassInfoCollection editors = new EditorClassInfoCollection();

        /// <summary>
        /// Gets the process-wide registry.
        /// </summary>
        [Description("Gets the process-wide registry.")]
        public static EditorRegistrationInfo Default
        {
            get { return defaultInfo; }
        }

        /// <summary>
        /// Gets the registered editors.
        /// </summary>
        [Description("Gets the registered editors.")]
        public EditorClassInfoCollection Editors
        {
            get { return editors; }
        }
    }

    /// <summary>
    /// Names the static method that registers a repository item.
    /// </summary>
    [Description("Names the static method that registers a repository item.")]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserRepositoryItemAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the UserRepositoryItemAttribute class.
        /// </summary>
        [Description("Initializes a new instance of the UserRepositoryItemAttribute class.")]
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        /// <summary>
        /// Gets the name of the registering method.
        /// </summary>
        [Description("Gets the name of the registering method.")]
        public string RegisterMethodName { get; private set; }
    }
}

namespace DevExpress.Utils
{
    /// <summary>
    /// Names the toolbox tab of a control.
    /// </summary>
    [Description("Names the toolbox tab of a control.")]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ToolboxTabNameAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the ToolboxTabNameAttribute class.
        /// </summary>
        [Description("Initializes a new instance of the ToolboxTabNameAttribute class.")]
        public ToolboxTabNameAttribute(string tabName)
        {
            TabName = tabName;
        }

        /// <summary>
        /// Gets the tab's name.
        /// </summary>
        [Description("Gets the tab's name.")]
        public string TabName { get; private set; }
    }
}

namespace DevExpress.Accessibility
{
    /// <summary>
    /// The accessibility type registered with the zoom track bar.
    /// </summary>
    [Description("The accessibility type registered with the zoom track bar.")]
    public class ZoomTrackBarAccessible
    {
    }
}
