/*
 * Loads form layouts from a JSON file and turns one database row into readable text, following the
 * layout whose deficiency id matches. DefForm is shared state that must be assigned, for example
 * from GetJsonLayoutFile's result, before the lookup methods run, since both read DefForm.forms
 * directly. GetDetails walks each layout item, reads an integer or note from the row according to
 * the item's field name, then appends a prompt-and-value line chosen by the item's type. Two
 * flags, ex and noCr, pick the separators in that text.
 */
using NorleRio;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;

namespace DataAPI.Models
{
    public static class customForms
    {
        /// <summary>
        /// Shared layout set read by FindFormByProblemSID and GetDetails; it must hold a non-null
        /// forms array before either is called, or they throw.
        /// </summary>
        public static aForm DefForm;

        /// <summary>
        /// One field on a layout: prompt text, the row field it reads, the type that decides its
        /// rendering, a semicolon-separated item list used by dropdown and listbox types, and
        /// layout flags.
        /// </summary>
        public class form_item
        {
            public string prompt;
            public string field;
            public string type;
            public string items;
            public int width;
            public bool multiSelect;
            public bool manditory;
            public bool vertical;
        }

        /// <summary>
        /// One layout, matched by deficiencyId in GetDetails and by problemSid in
        /// FindFormByProblemSID.
        /// </summary>
        public class form
        {
            public string name;
            public int deficiencyId;
            public int displayOrder;
            public int problemSid;
            public form_item[] form_items;
        }

        /// <summary>
        /// Result of loading a layout file: the forms, or an error message when loading failed.
        /// </summary>
        public class aForm
        {
            public form[] forms;
            public string errorMsg;
        }

        /// <summary>
        /// Reads and deserializes the JSON file at filename without letting exceptions escape: a
        /// missing file, bad JSON or a null result all return an aForm whose errorMsg holds the
        /// exception message.
        /// </summary>
        public static aForm GetJsonLayoutFile(string filename)
        {
            aForm myForm = null;
            try
            {
                JsonSerializer serializer = new JsonSerializer();

                using (JsonTextReader file = new JsonTextReader(new StreamReader(filename)))
                {
                    myForm = serializer.Deserialize<aForm>(file);
                }
                // An empty file or a literal JSON null deserializes to null; throwing here sends
                // that case through the same error path.
                if (myForm == null)
                {
                    throw new InvalidDataException(filename + " holds no form layout");
                }
            }
            catch (Exception e)
            {
                // After a failed read myForm is still null, so a fresh aForm carries the message.
                if (myForm == null)
                {
                    myForm = new aForm();
                }
                myForm.errorMsg = e.Message;
            }

            return myForm;
        }

        /// <summary>
        /// Same as the five-argument overload with noCr false, so lines end in CRLF.
        /// </summary>
        public static form GetDetails(SqlStmt row, int defId, bool ex, out string text)
        {
            return GetDetails(row, defId, ex, out text, false);
        }

        /// <summary>
        /// Returns the first layout with the given problemSid, or null when none matches.
        /// </summary>
        public static form FindFormByProblemSID(int problemSid)
        {
            return Array.Find<form>(DefForm.forms, x => x.problemSid == problemSid);
        }

        /// <summary>
        /// Builds text for the row from the layout whose deficiencyId equals defId and returns that
        /// layout; with no match it returns an empty layout and text stays empty. noCr ends each
        /// line with a pipe instead of CRLF, and ex keeps a textbox value on the prompt's line and
        /// swaps double quotes for single quotes in dropdown output.
        /// </summary>
        public static form GetDetails(SqlStmt row, int defId, bool ex, out string text, bool noCr)
        {
            form myForm;
            text = string.Empty;

            myForm = Array.Find<form>(DefForm.forms, x => x.deficiencyId == defId);
            if (myForm == null) // Return blank form.
            {
                myForm = new form();
                myForm.form_items = new form_item[0]; // no rows.
            }

            // Items are handled in array order, so the text lines follow the layout order.
            foreach (var f in myForm.form_items)
            {
                string s = string.Empty;
                int iFetch = 0;
                // A plain field name picks a row column: the six listed names read the column of
                // the same name as an integer, option reads opt, note reads notes as text; any
                // other name leaves iFetch 0 and s empty.
                if (!f.field.Contains("|"))
                {
                    switch (f.field)
                    {
                        case "item": 
                        case "issue": 
                        case "status":
                        case "length": 
                        case "width":
                        case "depth":
                            iFetch = row.ifetch(f.field);
                            break;
                        case "option":
                            iFetch = row.ifetch("opt");
                            break;
                        case "note":
                            s = row.fetch("notes");
                            break;
                    }
                }
                else // it contains '|'.. so '<field>|<item# num to fetch.  Pulling from 'Opt'.
                {
                    int optValue = 0;

                    // Only piped fields starting with option read a value; any other piped field
                    // leaves iFetch 0, which writes nothing for dropdown, listbox and yesno and
                    // writes 0 for numericbox.
                    if (f.field.StartsWith("option"))
                    {
                        optValue = row.ifetch("opt");
                    }

                    if (optValue > 0)
                    {
                        string[] parts = f.field.Split('|');
                        if (parts.Length > 1)
                        {
                            // The part after the pipe is the 1-based digit position; a position of
                            // 0 or less leaves iFetch 0, otherwise iFetch becomes a single digit
                            // from 0 to 9.
                            int digitIndex = NorleRio.myConvert.ToInt(parts[1],0);

                            if (digitIndex > 0)
                            {
                                // Takes decimal digit number digitIndex from the right, e.g. opt 352
                                // with "option|2" gives 352 % 100 / 10 = 5.
                                iFetch = optValue % ((int)Math.Pow(10, digitIndex)) / ((int)Math.Pow(10, digitIndex - 1));
                            }
                        }
                    }
                }
                // iFetch and s now hold the row value; the item type decides how it is written, or
                // whether it is written at all.
                switch (f.type)
                {
                    // Only a note field fills s, so a textbox bound to any other field writes its
                    // prompt with an empty value; without ex or noCr the value goes on the line
                    // after the prompt.
                    case "textbox":
                        text += f.prompt + (ex ? ":  " : (noCr ? "|" : ":\r\n")) +
                            s + (noCr ? "|" : "\r\n");
                        break;
                    case "numericbox":
                        text += f.prompt + ":  " + iFetch.ToString() + (noCr ? "|" : "\r\n");
                        break;
                    // iFetch is a 1-based index into the semicolon-separated items, e.g. items
                    // Low;Medium;High with iFetch 2 gives "Prompt:  Medium"; zero or an index past
                    // the end writes nothing.
                    case "dropdown":
                        if (iFetch > 0)
                        {
                            string[] parts = f.items.Split(';');

                            if (iFetch - 1 < parts.Length)
                            {
                                if (ex)
                                {
                                    text += (f.prompt.Replace("\"", "'")) + ":  " +
                                        parts[iFetch - 1].Replace("\"", "'") + (noCr ? "|" : "\r\n");
                                }
                                else
                                {
                                    text += f.prompt + ":  " + parts[iFetch - 1] + (noCr ? "|" : "\r\n");
                                }
                            }
                        }
                        break;
                    case "listbox":
                        if (iFetch > 0)
                        {
                            string[] parts = f.items.Split(';');

                            // Single-select works like dropdown but without the quote replacement.
                            if (!f.multiSelect)
                            {
                                if (iFetch - 1 < parts.Length)
                                {
                                    text += f.prompt + ":  " + parts[iFetch - 1] +
                                        (noCr ? "|" : "\r\n");
                                }
                            }
                            else
                            {
                                // Multi-select treats iFetch as a bit mask where bit i selects
                                // item i; e.g. items A;B;C with iFetch 5 (binary 101) builds "A;
                                // C; ", which is trimmed and closed to "Prompt:  A; C."; if no bit
                                // matches an item, nothing is written.
                                string sTxt = string.Empty;
                                for (int i = 0; i < parts.Length; i++)
                                {
                                    if ((iFetch % ((int)Math.Pow(2, i + 1)) / ((int)Math.Pow(2, i))) == 1)
                                    {
                                        sTxt += parts[i] + "; ";
                                    }
                                }
                                if (sTxt != string.Empty)
                                {
                                    text += f.prompt + ":  " + sTxt.Substring(0, sTxt.Length - 2) + "." +
                                        (noCr ? "|" : "\r\n");
                                }
                            }
                        }
                        break;
                    // Only the value 1 writes a line; any other value, including 0, writes
                    // nothing.
                    case "yesno":
                        if (iFetch == 1)
                        {
                            text += f.prompt + "  YES" + (noCr ? "|" : "\r\n");
                        }
                        break;
                    default: //  readonlybox - Do NOT include
                        break;
                }
            }

            return myForm;
        }
    }
}
