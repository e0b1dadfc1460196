// Build tool of ValnoLor (not part of the program): writes the .resources files the POS code reads,
// since the project ships no .resx. Compiled with mono's mcs and run with mono by Resources.targets.
//   MakeResources.exe <outDir> <sources.txt> <layoutDir>
// * BELVANIA.Properties.Resources.resources: every name of Properties/Resources.Designer.cs; strings take
//   the code's own fallback text (Language.Get("Name", "text")) or else the name's words; images are blank.
// * <Namespace>.<Form>.resources for each ComponentResourceManager(typeof(Form)) in the sources: the keys
//   its code reads with GetObject/GetString (blank images and icons, image lists of blank images with as
//   many images as the code names, empty strings), plus the lines of <layoutDir>/<Namespace>.<Form>.txt
//   ("control.Property=value", read by ApplyResources); a form without such a file, or whose file has a
//   line "auto", gets a plain flow layout worked out from its designer code (AutoLayout) for what the file
//   does not set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

static class MakeResources
{
    static int Main(string[] args)
    {
        string outDir = args[0];
        string[] sources = File.ReadAllLines(args[1]);
        string layoutDir = args.Length > 2 ? args[2] : null;
        Directory.CreateDirectory(outDir);
        foreach (string old in Directory.GetFiles(outDir, "*.resources")) File.Delete(old);

        var texts = new Dictionary<string, string>();
        var files = new Dictionary<string, string>();
        foreach (string f in sources)
        {
            if (f.Trim().Length == 0) continue;
            string text = File.ReadAllText(f);
            files[f] = text;
            foreach (Match m in Regex.Matches(text, "Language\\.Get\\(\"(\\w+)\",\\s*\"((?:[^\"\\\\]|\\\\.)*)\"\\)"))
                if (!texts.ContainsKey(m.Groups[1].Value)) texts[m.Groups[1].Value] = Regex.Unescape(m.Groups[2].Value);
        }

        // Properties.Resources
        foreach (var pair in files)
        {
            if (!pair.Key.Replace('\\', '/').EndsWith("Properties/Resources.Designer.cs")) continue;
            var res = new SortedDictionary<string, object>(StringComparer.Ordinal);
            var names = new HashSet<string>();
            // a long name is written as joined literals ("...Informatio" + "nManually"): the whole of it is the key
            const string Key = "ResourceManager\\.Get(String|Object)\\(((?:\"[^\"]*\"\\s*\\+\\s*)*\"[^\"]*\")";
            foreach (Match m in Regex.Matches(pair.Value, Key))
                if (m.Groups[1].Value == "String") names.Add(Regex.Replace(m.Groups[2].Value, "\"\\s*\\+\\s*\"|\"", ""));
            foreach (Match m in Regex.Matches(pair.Value, Key))
            {
                string name = Regex.Replace(m.Groups[2].Value, "\"\\s*\\+\\s*\"|\"", "");
                if (m.Groups[1].Value == "Object") res[name] = BlankImage();
                else res[name] = texts.ContainsKey(name) ? texts[name] : Words(name, names);
            }
            Write(Path.Combine(outDir, "BELVANIA.Properties.Resources.resources"), res);
        }

        // form resources
        var forms = new SortedDictionary<string, SortedDictionary<string, object>>(StringComparer.Ordinal);
        var bodies = new Dictionary<string, StringBuilder>();
        foreach (var pair in files)
        {
            string text = pair.Value;
            var starts = Regex.Matches(text, "ComponentResourceManager\\(typeof\\(([\\w.]+)\\)\\)");
            for (int i = 0; i < starts.Count; i++)
            {
                Match s = starts[i];
                int end = i + 1 < starts.Count ? starts[i + 1].Index : text.Length;
                string body = text.Substring(s.Index, end - s.Index);
                string type = s.Groups[1].Value;
                int line = text.LastIndexOf('\n', s.Index) + 1;
                string variable = Regex.Match(text.Substring(line, s.Index - line), "(\\w+)\\s*=\\s*new\\s+[\\w.]*$").Groups[1].Value;
                if (!type.StartsWith("BELVANIA.")) type = Namespace(text, s.Index) + "." + type;
                SortedDictionary<string, object> res;
                if (!forms.TryGetValue(type, out res)) forms[type] = res = new SortedDictionary<string, object>(StringComparer.Ordinal);
                string v = Regex.Escape(variable);
                if (!bodies.ContainsKey(type)) bodies[type] = new StringBuilder();
                bodies[type].Append(body);
                foreach (Match m in Regex.Matches(body, v + "\\.GetObject\\(\"([^\"]+)\"\\)"))
                {
                    string key = m.Groups[1].Value;
                    if (key.EndsWith(".Icon")) res[key] = BlankIcon();
                    else if (key.EndsWith(".ImageStream"))
                    {
                        string list = key.Substring(0, key.Length - ".ImageStream".Length);
                        res[key] = BlankImageList(Regex.Matches(body, "this\\." + Regex.Escape(list) + "\\.Images\\.SetKeyName\\(").Count);
                    }
                    else res[key] = BlankImage();
                }
                foreach (Match m in Regex.Matches(body, v + "\\.GetString\\(\"([^\"]+)\"\\)"))
                    res[m.Groups[1].Value] = "";
            }
        }
        foreach (var form in forms)
        {
            string layout = layoutDir == null ? null : Path.Combine(layoutDir, form.Key + ".txt");
            string[] lines = layout == null || !File.Exists(layout) ? new[] { "auto" } : File.ReadAllLines(layout);
            foreach (string line in lines)
            {
                int eq = line.IndexOf('=');
                if (eq <= 0 || line.StartsWith("#")) continue;
                string key = line.Substring(0, eq).Trim();
                form.Value[key] = Value(key, line.Substring(eq + 1).Trim());
            }
            if (Array.IndexOf(lines, "auto") >= 0)
                AutoLayout(form.Key, bodies[form.Key].ToString(), form.Value);
            Write(Path.Combine(outDir, form.Key + ".resources"), form.Value);
        }
        Console.WriteLine("MakeResources: {0} form resource files", forms.Count);
        return 0;
    }

    // A form without a layout file gets a plain one from its designer code: for every control its
    // ApplyResources call names, a place in a left-to-right flow inside its parent (containers sized
    // to what they hold), a size by control type and, for captioned controls, its name's words as text.
    // Controls whose code sets their own place, size or dock keep them.
    static void AutoLayout(string type, string body, IDictionary<string, object> res)
    {
        var applied = new HashSet<string>();
        foreach (Match m in Regex.Matches(body, "ApplyResources\\(this(?:\\.(\\w+))?,\\s*\"([^\"]+)\"\\)"))
            applied.Add(m.Groups[1].Success ? m.Groups[1].Value : "$this");
        if (applied.Count == 0) return;
        var types = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(body, "this\\.(\\w+)\\s*=\\s*new\\s+([\\w.]+)\\s*\\("))
            types[m.Groups[1].Value] = m.Groups[2].Value.Substring(m.Groups[2].Value.LastIndexOf('.') + 1);
        var children = new Dictionary<string, List<string>>();
        foreach (Match m in Regex.Matches(body, "(?:this|base)(?:\\.(\\w+))?\\.Controls\\.Add\\(this\\.(\\w+)\\)"))
        {
            string parent = m.Groups[1].Success ? m.Groups[1].Value : "$this";
            if (!children.ContainsKey(parent)) children[parent] = new List<string>();
            if (!children[parent].Contains(m.Groups[2].Value)) children[parent].Add(m.Groups[2].Value);
        }
        // the designer adds a parent's controls last-placed first: the flow takes them in the order they were placed
        foreach (var list in children.Values) list.Reverse();
        var own = new HashSet<string>();
        foreach (Match m in Regex.Matches(body, "this\\.(\\w+)\\.(?:Location|Size|Dock|ClientSize)\\s*="))
            own.Add(m.Groups[1].Value);
        foreach (var pair in types)
            if (pair.Value.StartsWith("DataGridView") && pair.Value.EndsWith("Column") && applied.Contains(pair.Key))
                Put(res, pair.Key + ".HeaderText", Caption(pair.Key, pair.Value));
        // the flow is widened until the form is no taller than a 1280x1024 screen holds under its title bar
        int width = 0;
        Size size = Size.Empty;
        var placed = new Dictionary<string, object>();
        foreach (int w in new[] { 800, 1000, 1240 })
        {
            placed.Clear();
            size = Place("$this", width = w, types, children, applied, own, placed);
            if (size.Height <= 940) break;
        }
        foreach (var pair in placed) Put(res, pair.Key, pair.Value);
        if (applied.Contains("$this"))
        {
            Put(res, "$this.ClientSize", new Size(width, Math.Max(size.Height, 200)));
            // Mono puts each window left at the default place 22 px lower right than the one before, off the screen after a few
            Put(res, "$this.StartPosition", FormStartPosition.CenterScreen);
            Put(res, "$this.Text", Words(type.Substring(type.LastIndexOf('.') + 1), new string[0]));
        }
    }

    static readonly string[] Captioned = { "Label", "Button", "CheckBox", "RadioButton", "GroupBox", "TabPage", "MyCommandButtonNET", "LinkLabel" };

    // lays out name's children in a flow of the given width; returns the size they take (a container is as wide as
    // the flow it holds, a tab control's pages as wide as the flow)
    static Size Place(string name, int width, Dictionary<string, string> types, Dictionary<string, List<string>> children,
        HashSet<string> applied, HashSet<string> own, IDictionary<string, object> res)
    {
        List<string> list;
        if (!children.TryGetValue(name, out list)) return new Size(width, 0);
        string parentType = name == "$this" ? "Form" : (types.ContainsKey(name) ? types[name] : "");
        bool tabs = parentType == "TabControl";
        int top = parentType == "GroupBox" ? 22 : 6, x = 6, y = top, rowHeight = 0, tabHeight = 0, right = 0;
        for (int i = 0; i < list.Count; i++)
        {
            string child = list[i], t = types.ContainsKey(child) ? types[child] : "";
            Size s;
            if (children.ContainsKey(child))
            {
                int inner = tabs ? width - 8 : width - 12;
                Size content = Place(child, inner, types, children, applied, own, res);
                s = new Size(tabs ? inner : Math.Min(inner, content.Width), content.Height + 8);
            }
            else s = LeafSize(t, width - 12);
            if (applied.Contains(child))
            {
                if (Array.IndexOf(Captioned, t) >= 0) Put(res, child + ".Text", Caption(child, t));
                if (!own.Contains(child) && !tabs)
                {
                    // a label stays on the row of the field placed after it
                    int keep = s.Width;
                    if (t == "Label" && i + 1 < list.Count && !children.ContainsKey(list[i + 1]) && applied.Contains(list[i + 1]) && !own.Contains(list[i + 1]))
                        keep += 6 + LeafSize(types.ContainsKey(list[i + 1]) ? types[list[i + 1]] : "", width - 12).Width;
                    if (x + keep > width - 6 && x > 6) { x = 6; y += rowHeight + 6; rowHeight = 0; }
                    Put(res, child + ".Location", new Point(x, y));
                    Put(res, child + ".Size", s);
                }
            }
            if (tabs) { tabHeight = Math.Max(tabHeight, s.Height); continue; }
            right = Math.Max(right, x + s.Width);
            x += s.Width + 6;
            rowHeight = Math.Max(rowHeight, s.Height);
        }
        if (tabs)
        {
            if (applied.Contains(name) && !own.Contains(name)) Put(res, name + ".Size", new Size(width, tabHeight + 30));
            return new Size(width, tabHeight + 30);
        }
        // controls that keep their own place may lie anywhere in the width
        return new Size(list.Exists(own.Contains) ? width : Math.Min(width, right + 6), y + rowHeight + 6);
    }

    static Size LeafSize(string type, int max)
    {
        switch (type)
        {
            case "Label": case "CheckBox": case "RadioButton": case "LinkLabel": return new Size(Math.Min(200, max), 24);
            case "TextBox": case "MaskedTextBox": case "ComboBox": case "DateTimePicker": case "NumericUpDown": return new Size(Math.Min(200, max), 26);
            case "TextBox_CardReader": return new Size(Math.Min(240, max), 34);
            case "Button": case "MyCommandButtonNET": case "MyCommandButton": return new Size(Math.Min(120, max), 40);
            case "PictureBox": return new Size(Math.Min(100, max), 100);
            case "DataGridView": case "ListView": case "ListBox": case "TreeView": case "WebBrowser": case "RichTextBox": return new Size(max > 1000 ? (max - 6) / 2 : max, 220);   // two to a row in a wide flow
            default: return new Size(Math.Min(360, max), 220);
        }
    }

    // "btnSaveOrder" -> "SaveOrder", "lblName" -> "Name"
    static string Strip(string name)
    {
        Match m = Regex.Match(name, "^(?:lbl|btn|chk|ck|cbb|cb|rb|gb|tp|txt|tb|pnl|grp|frm|label|button)(?=[A-Z0-9_])");
        string s = m.Success ? name.Substring(m.Length) : name;
        return s.Length == 0 ? name : s.TrimStart('_');
    }

    // a control's caption from its name's words; a designer's default name (label1, groupBox2, Column3) names
    // nothing, and its caption stays empty (a form whose code reads such a caption sets it in its layout file)
    static string Caption(string name, string type)
    {
        string words = Strip(name), stem = Regex.Replace(name, "[0-9]+$", "");
        if (Regex.IsMatch(words, "^[0-9_]*$") || string.Equals(stem, type, StringComparison.OrdinalIgnoreCase) || stem == "Column" && type.EndsWith(stem)) return "";
        return Words(words, new string[0]);
    }

    static void Put(IDictionary<string, object> res, string key, object value)
    {
        if (!res.ContainsKey(key)) res[key] = value;
    }

    static string Namespace(string text, int index)
    {
        string ns = "BELVANIA";
        foreach (Match m in Regex.Matches(text.Substring(0, index), "^\\s*namespace\\s+([\\w.]+)", RegexOptions.Multiline))
            ns = m.Groups[1].Value;
        return ns;
    }

    // "TheTableIsInUse" -> "The table is in use"; "CanTDelete" -> "Can't delete"; "Deleting0" -> "Deleting {0}";
    // "Confirm1"/"Confirm11" (the resource designer's repeats of "Confirm") -> "Confirm"
    static string Words(string name, ICollection<string> names)
    {
        Match dup = Regex.Match(name, "^(.*[A-Za-z])1+$");
        if (dup.Success && names.Contains(dup.Groups[1].Value)) name = dup.Groups[1].Value;
        name = Regex.Replace(name, "(?<=[a-z])0$", "{0}");
        name = Regex.Replace(name, "(?<=[a-z])T(?=[A-Z]|$)", "'t");
        name = Regex.Replace(name, "(?<=[a-z])S(?=[A-Z])", "'s");
        string s = Regex.Replace(name.Replace('_', ' '), "(?<=[a-z0-9'])(?=[A-Z{])|(?<=[A-Z])(?=[A-Z][a-z])", " ").Trim();
        string[] w = s.Split(' ');
        for (int i = 1; i < w.Length; i++)
            if (w[i] == "A" || (w[i].Length > 1 && !char.IsUpper(w[i][1]))) w[i] = w[i].ToLowerInvariant();
        return string.Join(" ", w);
    }

    // A layout value, typed by the property it sets.
    static object Value(string key, string value)
    {
        string prop = key.Substring(key.LastIndexOf('.') + 1);
        switch (prop)
        {
            case "Location": case "AutoScrollMargin": { int[] n = Ints(value); return new Point(n[0], n[1]); }
            case "Size": case "ClientSize": case "MinimumSize": case "MaximumSize": case "AutoScrollMinSize":
                { int[] n = Ints(value); return new Size(n[0], n[1]); }
            case "Padding": case "Margin": { int[] n = Ints(value); return n.Length == 1 ? new Padding(n[0]) : new Padding(n[0], n[1], n[2], n[3]); }
            case "TabIndex": case "MaxLength": case "Width": case "ItemHeight": case "SplitterDistance": return int.Parse(value);
            case "Visible": case "AutoSize": case "Enabled": case "Multiline": case "RightToLeftLayout": return bool.Parse(value);
            case "Dock": return Enum.Parse(typeof(DockStyle), value);
            case "StartPosition": return Enum.Parse(typeof(FormStartPosition), value);
            case "Anchor": return Enum.Parse(typeof(AnchorStyles), value);
            case "TextAlign": case "ImageAlign": return Enum.Parse(typeof(ContentAlignment), value);
            case "AutoScaleDimensions": { string[] p = value.Split(','); return new SizeF(float.Parse(p[0]), float.Parse(p[1])); }
            case "Font": return new FontConverter().ConvertFromInvariantString(value);
            case "BackColor": case "ForeColor": return new ColorConverter().ConvertFromInvariantString(value);
            default: return value.Replace("\\n", "\n");
        }
    }

    static int[] Ints(string value)
    {
        string[] p = value.Split(',');
        int[] n = new int[p.Length];
        for (int i = 0; i < p.Length; i++) n[i] = int.Parse(p[i].Trim());
        return n;
    }

    static Bitmap BlankImage()
    {
        return new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    }

    // An ImageListStreamer of count blank 16x16 images, in the serialized form ImageListStreamer reads
    // ("MSFt", then run-length pairs of: the image-list header and a bitmap of the images, four a row).
    // Mono cannot serialize an ImageListStreamer itself, so the data is written here.
    static byte[] BlankImageList(int count)
    {
        count = Math.Max(count, 1);
        MemoryStream raw = new MemoryStream();
        BinaryWriter w = new BinaryWriter(raw);
        w.Write((ushort)0x4C49); w.Write((ushort)0x101); w.Write((ushort)count); w.Write((ushort)count);
        w.Write((ushort)4); w.Write((ushort)16); w.Write((ushort)16); w.Write(0xFFFFFFFFu); w.Write((ushort)0x1009);
        for (int i = 0; i < 4; i++) w.Write((short)-1);
        MemoryStream bmp = new MemoryStream();
        new Bitmap(64, (count + 3) / 4 * 16).Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
        w.Write(bmp.ToArray());
        w.Flush();
        byte[] d = raw.ToArray();
        MemoryStream data = new MemoryStream();
        data.Write(new byte[] { 77, 83, 70, 116 }, 0, 4);
        for (int i = 0; i < d.Length; )
        {
            int k = 1;
            while (i + k < d.Length && d[i + k] == d[i] && k < 255) k++;
            data.WriteByte((byte)k); data.WriteByte(d[i]);
            i += k;
        }
        MemoryStream blob = new MemoryStream();
        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(blob, new StreamerData(data.ToArray()));
        return blob.ToArray();
    }

    [Serializable]
    class StreamerData : System.Runtime.Serialization.ISerializable
    {
        byte[] data;
        public StreamerData(byte[] data) { this.data = data; }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.SetType(typeof(ImageListStreamer));
            info.AddValue("Data", data);
        }
    }

    // a 16x16 32-bit transparent icon, written as an .ico file
    static Icon BlankIcon()
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        int size = 40 + 16 * 16 * 4 + 16 * 4;
        w.Write((short)0); w.Write((short)1); w.Write((short)1);
        w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);
        w.Write((short)1); w.Write((short)32); w.Write(size); w.Write(22);
        w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32);
        w.Write(0); w.Write(16 * 16 * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        w.Write(new byte[16 * 16 * 4]);
        byte[] mask = new byte[16 * 4];
        for (int i = 0; i < mask.Length; i++) mask[i] = 0xFF;
        w.Write(mask);
        w.Flush();
        ms.Position = 0;
        return new Icon(ms);
    }

    static void Write(string path, IDictionary<string, object> entries)
    {
        using (ResourceWriter writer = new ResourceWriter(path))
        {
            foreach (var e in entries)
                if (e.Value is byte[]) writer.AddResourceData(e.Key, typeof(ImageListStreamer).AssemblyQualifiedName, (byte[])e.Value);
                else writer.AddResource(e.Key, e.Value);
            writer.Generate();
        }
    }
}
