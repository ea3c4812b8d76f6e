// Stand-in for Stimulsoft Reports (namespace Stimulsoft.Report), the report engine that loads .mrt
// templates, takes the data and prints receipts and reports. No engine is here: a template is a plain
// XML file (<Report><Page Name=".."><Text Name=".."/></Page><Variable Name=".."/></Report>) whose pages,
// text components and variables are kept with the data registered; Render, Print and Show draw nothing.
// Only the members that the callers use are present.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        private readonly List<object> data = new List<object>();

        public StiReport()
        {
            Pages.Add(new StiPage("Page1"));
        }

        public StiPagesCollection Pages { get; } = new StiPagesCollection();
        public StiPrinterSettings PrinterSettings { get; } = new StiPrinterSettings();
        public StiDictionary Dictionary { get; } = new StiDictionary();

        /// <summary>Reads a template; a missing file throws FileNotFoundException as File IO does.</summary>
        public void Load(string path)
        {
            var doc = new XmlDocument();
            using (var stream = File.OpenRead(path))
                doc.Load(stream);
            Pages.Clear();
            Dictionary.Variables.Clear();
            foreach (XmlElement page in doc.DocumentElement.GetElementsByTagName("Page"))
            {
                var p = new StiPage(page.GetAttribute("Name"));
                foreach (XmlElement text in page.GetElementsByTagName("Text"))
                    p.Components.Add(new StiText(text.GetAttribute("Name")) { Text = text.GetAttribute("Text") });
                Pages.Add(p);
            }
            foreach (XmlElement variable in doc.DocumentElement.GetElementsByTagName("Variable"))
                Dictionary.Variables[variable.GetAttribute("Name")] = new StiExpression { Value = variable.GetAttribute("Value") };
        }

        public void RegData(DataSet dataSet) { data.Add(dataSet); }
        public void RegData(DataTable dataTable) { data.Add(dataTable); }

        public void Render(bool showProgress) { }
        public void Print() { }
        public void Print(bool showPrintDialog, short copies) { }
        public void Show() { }

        public IEnumerable<StiComponent> GetComponents()
        {
            return Pages.SelectMany(p => p.Components).ToList();
        }

        public StiComponent GetComponentByName(string name)
        {
            return GetComponents().FirstOrDefault(c => c.Name == name);
        }
    }

    public class StiPagesCollection : List<StiPage>
    {
        /// <summary>The page of that name (case ignored), or null.</summary>
        public StiPage this[string name]
        {
            get { return Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class StiPrinterSettings
    {
        public int Copies { get; set; } = 1;
        public string PrinterName { get; set; } = "";
        public bool ShowDialog { get; set; } = true;
    }

    public class StiDictionary
    {
        /// <summary>The template's variables by name; an unknown name gives null.</summary>
        public StiVariablesCollection Variables { get; } = new StiVariablesCollection();
    }

    public class StiVariablesCollection
    {
        private readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public object this[string name]
        {
            get { object v; return items.TryGetValue(name, out v) ? v : null; }
            set { items[name] = value; }
        }

        internal void Clear() { items.Clear(); }
    }
}
