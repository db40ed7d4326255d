/*
 * Edits one user-dictionary entry as a dialog, with a layout that depends on the engine's current
 * language pair. EntryForm_Load reads the pair, shows the fields that pair uses and fills them
 * either from m_entry (editing) or from m_word (adding); it calls m_xlateHelper without a null
 * check, so the helpers must be supplied before the form loads. Later edits in any field call
 * UpdateControl, which asks m_entryHelper again for inflection patterns, genders and inflected
 * forms of the source word. The m_loading and m_updating flags keep the control events raised by
 * this refilling from recursing. Pressing OK sets m_OK, and FormClosing builds a new Entry from
 * the fields, asks before overwriting an existing match, and calls UpdateUDEntry, keeping the
 * dialog open if anything fails.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;
using System.Resources;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Security.Cryptography;

using Microsoft.Win32;

using DalleTia.StringUtils;
  
namespace DalleTia.MultiDictionaryBrowser
{
    public partial class EntryForm : Form
    {
        // Local constants
        private const string c_Noun = "Noun";
        /// <summary>
        /// Applied in EntryForm_Load to the four editable word boxes. MaxLength only limits what
        /// the user types; text that Load writes into a box from an entry is not cut to 40
        /// characters.
        /// </summary>
        private const int    c_MaxLength = 40;
        
        /// -------------------------------------------------
        /// Member variables
        /// -------------------------------------------------
        private SolviDex.XlateHelperClass         m_xlateHelper;
        /// <summary>
        /// Answers every pattern, gender and inflection query; m_xlateHelper supplies the engine
        /// and the engine pair passed with each query.
        /// </summary>
        private EntryHelperLib.DictionaryEntryHelperClass m_entryHelper;
        
        /// <summary>
        /// Used only when the dialog closes with OK, to look up duplicates and to write the entry.
        /// If it is null, closing with OK saves nothing.
        /// </summary>
        private MultiDBForm        m_formMDB;
        /// <summary>
        /// Entry being edited, or null when a new entry is being added. FormClosing may replace it
        /// with the existing duplicate, and it is passed as the old entry to UpdateUDEntry.
        /// </summary>
        private Entry              m_entry;
        /// <summary>
        /// Prefills the source box when m_entry is null, and a non-empty value makes Load run
        /// UpdateControl once. No property sets it, so it stays null when the form is built through
        /// the setters.
        /// </summary>
        private string             m_word;
       
        /// <summary>
        /// Set to true by every UpdateControl call after loading, including nested calls that the
        /// m_updating guard stops early.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Starts true so that the TextChanged and SelectedIndexChanged events raised while Load
        /// fills controls do not reach the refresh logic. Load clears it only after every field is
        /// filled.
        /// </summary>
        private bool m_loading = true;
        /// <summary>
        /// Re-entrance guard for UpdateControl. Clearing and refilling the combo boxes and setting
        /// SelectedIndex raises SelectedIndexChanged, which calls UpdateControl again; this flag
        /// makes those nested calls return at once.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// Set only by the OK button. FormClosing saves only when it is true, and it is reset to
        /// false whenever the save is declined or fails, so a later close by another route does not
        /// save.
        /// </summary>
        private bool m_OK;

        /// <summary>
        /// Maps the raw pattern strings returned by the entry helper, looked up after Trim, to
        /// display text. Hashtable keys compare by case, so "(No Inflection)" and "(no inflect)"
        /// are separate entries. A pattern missing from the table is shown with null display text.
        /// </summary>
        private System.Collections.Hashtable m_UIPattern;
        /// <summary>
        /// Same lookup for the gender strings returned by the entry helper; an unlisted gender gets
        /// null display text.
        /// </summary>
        private System.Collections.Hashtable m_UIGender;
       
        /// -------------------------------------------------
        /// Accessors for the properties
        /// -------------------------------------------------
        public SolviDex.XlateHelperClass XlateHelper
        { set { m_xlateHelper = value; } }

        /// <summary>
        /// Together with the other setters, this is the alternative to the five-argument
        /// constructor; all must be set before the form is shown.
        /// </summary>
        public EntryHelperLib.DictionaryEntryHelperClass EntryHelper
        { set { m_entryHelper = value;  } }

        public MultiDBForm FormMDB
        { set { m_formMDB = value; } }

        /// <summary>
        /// Setting this to null makes the dialog add a new entry instead of editing one.
        /// </summary>
        public Entry Entry
        { set { m_entry = value; } }

        /// -------------------------------------------------
        /// Constructors of the class
        /// -------------------------------------------------
        public EntryForm()
        {
            InitializeComponent();

            // Both tables are built in the parameterless constructor so that the chained
            // constructor below has them as well.
            m_UIPattern = new System.Collections.Hashtable();
            m_UIPattern["(Add -es)"]         = Properties.Resources.StrRes_InflPat_AddEs;
            m_UIPattern["(Add -s)"]          = Properties.Resources.StrRes_InflPat_AddS;
            m_UIPattern["(comparative only)"]= Properties.Resources.StrRes_InflPat_ComparativeOnly;
            m_UIPattern["(ends in e)"]       = Properties.Resources.StrRes_InflPat_EndsInE;
            m_UIPattern["(ends in er)"]      = Properties.Resources.StrRes_InflPat_EndsInEr;
            m_UIPattern["(no comparative)"]  = Properties.Resources.StrRes_InflPat_NoComparative;
            m_UIPattern["(no inflect)"]      = Properties.Resources.StrRes_InflPat_NoInflect;
            m_UIPattern["(No Inflection)"]   = Properties.Resources.StrRes_InflPat_NoInflection;
            m_UIPattern["(Normal)"]          = Properties.Resources.StrRes_InflPat_Normal;
            m_UIPattern["(uninflected)"]     = Properties.Resources.StrRes_InflPat_Uninflected;
            m_UIPattern["(Feminine Plural)"] = Properties.Resources.StrRes_InflPat_FemPlural;
            m_UIPattern["(Feminine Singular)"] = Properties.Resources.StrRes_InflPat_FemSingular;
            m_UIPattern["(Masculine Plural)"] = Properties.Resources.StrRes_InflPat_MasPlural;
            m_UIPattern["(Masculine Singular)"] = Properties.Resources.StrRes_InflPat_MasSingular;
            m_UIPattern["(M/F Plural)"]      = Properties.Resources.StrRes_InflPat_MasFemPlural;
            m_UIPattern["(M/F Singular)"]    = Properties.Resources.StrRes_InflPat_MasFemSingular;
            m_UIPattern["(-e strong)"]       = Properties.Resources.StrRes_InflPat_EStrong;
            m_UIPattern["(Compare Only)"]    = Properties.Resources.StrRes_InflPat_CompareOnly;
            m_UIPattern["(Modals)"]          = Properties.Resources.StrRes_InflPat_Modals;
            m_UIPattern["(No Changes)"]      = Properties.Resources.StrRes_InflPat_NoChanges;
            m_UIPattern["(None)"]            = Properties.Resources.StrRes_InflPat_None; 
            m_UIPattern["(Accent/Plural)"]   = Properties.Resources.StrRes_InflPat_AccentPlural;
            m_UIPattern["(Feminine=Masculine, Singular Only)"] = Properties.Resources.StrRes_InflPat_FemEqMas_SingularOnly;
            m_UIPattern["(Invariable)"]      = Properties.Resources.StrRes_InflPat_Invariable; 
            m_UIPattern["(Singular=Plural)"] = Properties.Resources.StrRes_InflPat_SingularEqPlural;
            m_UIPattern["(Singular/Plural)"] = Properties.Resources.StrRes_InflPat_SingularOrPlural; 
            m_UIPattern["(Plural)"]          = Properties.Resources.StrRes_InflPat_Plural; 
            m_UIPattern["(Plural Only)"]     = Properties.Resources.StrRes_InflPat_PluralOnly;
            m_UIPattern["(Plural Only - Plural Possesive)"] = Properties.Resources.StrRes_InflPat_PluralOnlyPluralPossesive;
            m_UIPattern["(Singular)"]        = Properties.Resources.StrRes_InflPat_Singular;
            m_UIPattern["(Singular and Plural)"] = Properties.Resources.StrRes_InflPat_SingularAndPlural;
            m_UIPattern["(Singular Only)"]   = Properties.Resources.StrRes_InflPat_SingularOnly;
            m_UIPattern["(Superlative Only)"]= Properties.Resources.StrRes_InflPat_SuperlativeOnly;
            // Unlike the other keys, this one has no parentheses, so it matches only the bare
            // helper string.
            m_UIPattern["Unknown"]           = Properties.Resources.StrRes_InflPat_Unknown;

            m_UIGender = new System.Collections.Hashtable();
            m_UIGender["Masculine"] = Properties.Resources.StrRes_Gender_Masculine;
            m_UIGender["Feminine"]  = Properties.Resources.StrRes_Gender_Feminine;
            m_UIGender["Neuter"]    = Properties.Resources.StrRes_Gender_Neuter;
            m_UIGender["Both"]      = Properties.Resources.StrRes_Gender_Both;
        }
        
        /// <summary>
        /// Chains to this() so the controls and the display tables exist before the fields are
        /// stored.
        /// </summary>
        public EntryForm(SolviDex.XlateHelperClass xlateHelper, EntryHelperLib.DictionaryEntryHelperClass entryHelper, MultiDBForm form, Entry ent, string word)
            : this()
        {
            m_xlateHelper = xlateHelper;
            m_entryHelper = entryHelper;
            m_formMDB = form;
            m_entry = ent;
            m_word = word;
        }
       
        /// -------------------------------------------------
        /// Event handles of the Form layout
        /// -------------------------------------------------
        private void EntryForm_Load(object sender, System.EventArgs e)
        {
            // pair[0] is used below as the source language name and pair[1] as the target name,
            // matching the two group boxes.
            string curPair = m_xlateHelper.GetCurrentEnginePair();
            string[] pair = StrUtil.SplitLanguagePair(curPair);

            // Set Maximum length
            tbSrcSingular.MaxLength = c_MaxLength;
            tbSrcPlural.MaxLength = c_MaxLength;
            tbTrgSingular.MaxLength = c_MaxLength;
            tbTrgPlural.MaxLength = c_MaxLength;

            // Replaces the fixed designer captions with the language names returned for each side
            // of the pair.
            gbSrcLang.Text = m_xlateHelper.GetUILanguageName(pair[0], SolviDex.UILANGUAGETYPE.UILT_ALL, SolviDex.UILANGUAGESHORTCUT.UILS_NATIVE);
            gbTrgLang.Text = m_xlateHelper.GetUILanguageName(pair[1], SolviDex.UILANGUAGETYPE.UILT_ALL, SolviDex.UILANGUAGESHORTCUT.UILS_NATIVE);
            
            // For Japanese-to-Chinese the source uses two boxes: the singular box holds the kanji
            // form and the plural box is relabelled to hold the kana form. Only the target
            // singular box is used.
            if (curPair == "Japanese to ChineseS" || curPair == "Japanese to ChineseT") 
            {
                lbSrcSingular.Text = Properties.Resources.StrRes_Kanji; 
                lbSrcSingular.Visible = true; tbSrcSingular.Visible = true;
                lbSrcPlural.Text = Properties.Resources.StrRes_Kana; 
                lbSrcPlural.Visible = true; tbSrcPlural.Visible = true;
                lbTrgSingular.Text = Properties.Resources.StrRes_Target; 
                lbTrgSingular.Visible = true; tbTrgSingular.Visible = true;

                // An existing entry fills the boxes from Inflections.Singular and Plural; a new
                // entry only prefills the source with the passed word.
                if (m_entry != null)
                {
                    if (m_entry.Source != null && m_entry.Source.Inflections != null)
                    {
                        tbSrcSingular.Text = m_entry.Source.Inflections.Singular;
                        tbSrcPlural.Text   = m_entry.Source.Inflections.Plural;
                    }

                    if (m_entry.Target != null && m_entry.Target.Inflections != null)
                    {
                        tbTrgSingular.Text = m_entry.Target.Inflections.Singular;
                    }
                }
                else
                {
                    tbSrcSingular.Text = m_word;
                }
            } 
            else if (curPair == "ChineseS to Japanese" || curPair == "ChineseT to Japanese") 
            {
                // These pairs show just one source box and one target box, with no pattern, gender
                // or inflection controls.
                lbSrcSingular.Text = Properties.Resources.StrRes_Source; 
                lbSrcSingular.Visible = true; tbSrcSingular.Visible = true;
                lbTrgSingular.Text = Properties.Resources.StrRes_Target; 
                lbTrgSingular.Visible = true; tbTrgSingular.Visible = true;

                if (m_entry != null)
                {
                    if (m_entry.Source != null && m_entry.Source.Inflections != null)
                    {
                        tbSrcSingular.Text = m_entry.Source.Inflections.Singular;
                    }

                    if (m_entry.Target != null && m_entry.Target.Inflections != null)
                    {
                        tbTrgSingular.Text = m_entry.Target.Inflections.Singular;
                    }
                }
                else
                {
                    tbSrcSingular.Text = m_word;
                }
            } 
            else if (curPair == "Korean to Japanese" || curPair == "Japanese to Korean") 
            {
                // Same two-box layout as the Chinese-to-Japanese pairs; FormClosing saves these
                // pairs the same way too.
                lbSrcSingular.Text = Properties.Resources.StrRes_Source; 
                lbSrcSingular.Visible = true; tbSrcSingular.Visible = true;
                lbTrgSingular.Text = Properties.Resources.StrRes_Target; 
                lbTrgSingular.Visible = true; tbTrgSingular.Visible = true;

                if (m_entry != null)
                {
                    if (m_entry.Source != null && m_entry.Source.Inflections != null)
                    {
                        tbSrcSingular.Text = m_entry.Source.Inflections.Singular;
                    }

                    if (m_entry.Target != null && m_entry.Target.Inflections != null)
                    {
                        tbTrgSingular.Text = m_entry.Target.Inflections.Singular;
                    }
                }
                else
                {
                    tbSrcSingular.Text = m_word;
                }
            } 
            else if (curPair == "English to Russian" || curPair == "Russian to English") 
            {
                // Although English is the source of one of these pairs, this branch comes before
                // the general one, so no pattern list or inflection preview is shown for them.
                lbSrcSingular.Text = Properties.Resources.StrRes_Source; 
                lbSrcSingular.Visible = true; tbSrcSingular.Visible = true;
                lbTrgSingular.Text = Properties.Resources.StrRes_Target; 
                lbTrgSingular.Visible = true; tbTrgSingular.Visible = true;

                if (m_entry != null)
                {
                    if (m_entry.Source != null && m_entry.Source.Inflections != null)
                    {
                        tbSrcSingular.Text = m_entry.Source.Inflections.Singular;
                    }

                    if (m_entry.Target != null && m_entry.Target.Inflections != null)
                    {
                        tbTrgSingular.Text = m_entry.Target.Inflections.Singular;
                    }
                }
                else
                {
                    tbSrcSingular.Text = m_word;
                }
            } 
            else 
            {
                // For Source Language
                lbSrcSingular.Text = Properties.Resources.StrRes_Source; 

                // The general layout shows the pattern list and the read-only inflection preview.
                // Because the Update methods check Visible, only these pairs ever fill those
                // controls.
                lbSrcSingular.Visible = true; tbSrcSingular.Visible = true;
                lbSrcInflectionPattern.Visible = true; cbSrcInflectionPattern.Visible = true;
                tbSrcInflection.Visible = true;

                if (pair[0] == "English")
                {
                    // Hidden and disabled for English sources, so UpdateSrcGender, which checks
                    // Visible, never fills this list and the saved English entry carries no
                    // gender.
                    lbSrcGender.Enabled = false;
                    cbSrcGender.Enabled = false;
                    lbSrcGender.Visible = false; cbSrcGender.Visible = false;
                }
                else
                {
                    lbSrcGender.Enabled = true;
                    cbSrcGender.Enabled = true;
                    lbSrcGender.Visible = true; cbSrcGender.Visible = true;
                }
              
                // For Target Language
                lbTrgSingular.Text = Properties.Resources.StrRes_Target; 
               
                lbTrgSingular.Visible = true; tbTrgSingular.Visible = true;
               
                if (m_entry != null)
                {
                    if (m_entry.Source != null && m_entry.Source.Inflections != null)
                    {
                        // The general pairs read BaseForm instead of Singular. The text is set
                        // while m_loading is still true, so TextChanged does not trigger
                        // UpdateControl here.
                        tbSrcSingular.Text = m_entry.Source.Inflections.BaseForm;
                        
                        // Search Source Pattern
                        UpdateSrcInflectionPattern(m_entry.Source.Inflections.BaseForm, m_entry.Source.Pos, m_entry.Source.Gender);
                        // Patterns are queried with the stored gender before the gender list is
                        // built. The selection result is written back into m_entry, so a stored
                        // pattern that is not offered becomes the first offered one. For example,
                        // stored "(Normal)" with offers ["(Add -s)", "(Add -es)"] becomes "(Add
                        // -s)". The comparison and the later UpdateUDEntry call then both see that
                        // value.
                        m_entry.Source.InflectionPattern = SelectSrcInflectionPattern(m_entry.Source.InflectionPattern);
                        
                        // Search Source Inflection
                        UpdateSrcInflection(m_entry.Source.Inflections.BaseForm, m_entry.Source.Pos, m_entry.Source.Gender, m_entry.Source.InflectionPattern); 
                        
                        // Search Source Gender
                        if (pair[0] != "English")
                        {
                            // Fills the gender list, then normalizes the stored gender the same
                            // way as the pattern: it keeps an exact match or falls back to the
                            // first item.
                            UpdateSrcGender(m_entry.Source.Inflections.BaseForm, m_entry.Source.Pos);
                            m_entry.Source.Gender = SelectSrcGender(m_entry.Source.Gender);
                        }
                    }

                    if (m_entry.Target != null && m_entry.Target.Inflections != null)
                    {
                        // The target side of the general pairs has only a base form; no pattern or
                        // gender is loaded for it.
                        tbTrgSingular.Text = m_entry.Target.Inflections.BaseForm;
                    }
                }
                else
                {
                    tbSrcSingular.Text = m_word;
                }   
            }

            // From here on, control events go through UpdateControl.
            m_loading = false;

            // Runs one refresh when a word was passed in, so the lists reflect that word. When an
            // entry is opened without a word, the lists built above are kept as they are.
            if (!string.IsNullOrEmpty(m_word))
            {
                UpdateControl();
            }
        }

        private void EntryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving happens only when OK closed the form and a main form is available to store
            // the entry.
            if (m_OK && m_formMDB != null)
            {
                string curPair = m_xlateHelper.GetCurrentEnginePair();
                string[] pair = StrUtil.SplitLanguagePair(curPair);

                EntryInflections src = null;
                EntryInflections trg = null;
                EntryLanguage lsrc = null;
                EntryLanguage ltrg = null;

                if (curPair == "Japanese to ChineseS" || curPair == "Japanese to ChineseT") 
                {
                    // The second and third argument slots hold the kanji and kana forms, which
                    // Load reads back from Inflections.Singular and Plural.
                    src = new EntryInflections(null, tbSrcSingular.Text, tbSrcPlural.Text);
                    trg = new EntryInflections(null, tbTrgSingular.Text, null);

                    lsrc = new EntryLanguage(pair[0], c_Noun, null, src, null);
                    // Both sides of these pairs are saved as nouns with no pattern or gender.
                    ltrg = new EntryLanguage(pair[1], c_Noun, null, trg, null);
                }
                else if (curPair == "ChineseS to Japanese" || curPair == "ChineseT to Japanese") 
                {
                    src = new EntryInflections(null, tbSrcSingular.Text, null);
                    trg = new EntryInflections(null, tbTrgSingular.Text, null);

                    lsrc = new EntryLanguage(pair[0], c_Noun, null, src, null);
                    ltrg = new EntryLanguage(pair[1], c_Noun, null, trg, null);
                }
                else if (curPair == "Korean to Japanese" || curPair == "Japanese to Korean" ||
                         curPair == "English to Russian" || curPair == "Russian to English")
                {
                    // Load reads these pairs back from Inflections.Singular as well.
                    src = new EntryInflections(null, tbSrcSingular.Text, null);
                    trg = new EntryInflections(null, tbTrgSingular.Text, null);

                    lsrc = new EntryLanguage(pair[0], c_Noun, null, src, null);
                    // Unlike the Chinese pairs, the target here gets no part of speech.
                    ltrg = new EntryLanguage(pair[1], null, null, trg, null);
                }
                else
                {
                    // The general pairs put the text in the first slot, which Load reads back as
                    // BaseForm.
                    src = new EntryInflections(tbSrcSingular.Text, null, null);
                    trg = new EntryInflections(tbTrgSingular.Text, null, null);

                    if (pair[0] == "English")
                    {
                        // When the pattern list is hidden or empty, SelectedItem is null and the
                        // pattern is stored as null.
                        EntryAttrItem itePattern = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
                        // The English source is saved as a noun with the selected pattern and no
                        // gender.
                        lsrc = new EntryLanguage(pair[0], c_Noun, (itePattern != null) ? itePattern.Value : null, src, null );
                    }
                    else
                    {
                        EntryAttrItem itePattern = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
                        EntryAttrItem iteGender  = (EntryAttrItem)cbSrcGender.SelectedItem;
                        // Either attribute is stored as null when its list is hidden, empty or has
                        // nothing selected.
                        lsrc = new EntryLanguage(pair[0], c_Noun, (itePattern != null) ? itePattern.Value : null, src, (iteGender != null) ? iteGender.Value : null);
                    }
                    
                    // The target side carries only its base form, with no part of speech, pattern
                    // or gender.
                    ltrg = new EntryLanguage(pair[1], null, null, trg, null);
                }
 
                // This new entry is what gets saved; m_entry, if any, is only the old entry it
                // replaces.
                Entry entry = new Entry(lsrc, ltrg);
              
                // Check existance
                Entry deEnt = m_formMDB.FindEntry(entry, true);
                // A match means an equal entry already exists in the user dictionary.
                if (deEnt != null)
                {
                    // The prompt appears when adding a new entry, or when the match is an entry
                    // other than the one being edited. Finding the edited entry itself needs no
                    // confirmation.
                    if (m_entry == null || Cmp.CompareEntry(m_entry, deEnt, false) == false)
                    {
                        string strMessage;
                        // Japanese-to-Chinese and Chinese-to-Japanese get their own messages;
                        // every other pair, including Korean and Russian, shares the third.
                        if (curPair == "Japanese to ChineseS" || curPair == "Japanese to ChineseT") 
                        {
                            strMessage = Properties.Resources.StrRes_UpdateExistJCMessage;
                        }
                        else if (curPair == "ChineseS to Japanese" || curPair == "ChineseT to Japanese") 
                        {
                            strMessage = Properties.Resources.StrRes_UpdateExistCJMessage;
                        }
                        else
                        {
                            strMessage = Properties.Resources.StrRes_UpdateExistLnHMessage;
                        }

                        DialogResult result = MessageBox.Show(this, 
                                                              strMessage, 
                                                              Properties.Resources.StrRes_AppName, 
                                                              MessageBoxButtons.YesNo, 
                                                              MessageBoxIcon.Question);

                        // After Yes, the existing match becomes the old entry given to
                        // UpdateUDEntry, in place of the entry the dialog was opened with.
                        if (result == DialogResult.Yes) // The Existed Entry will be replaced
                        {
                            m_entry = deEnt;
                        }
                        else
                        {
                            // After No, the close is cancelled and the dialog stays open for
                            // further editing. Clearing m_OK keeps a later non-OK close from
                            // saving.
                            e.Cancel = true;
                            m_OK     = false;
                            return;
                        }
                    }
                }

                // Add new entry
                string reason;
                // For a new entry with no confirmed match, m_entry is null here. On failure,
                // reason receives the text shown to the user.
                EntryHelperLib.EHUpdateResult rc = m_formMDB.UpdateUDEntry(m_entry, entry, out reason);
                
                // Any result other than EH_UPDATE_OK shows the reason and keeps the dialog open
                // with m_OK cleared.
                if (rc != EntryHelperLib.EHUpdateResult.EH_UPDATE_OK)
                {
                    MessageBox.Show(this, reason, Properties.Resources.StrRes_AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    e.Cancel = true; m_OK = false;
                }
            }
        }

        private void EntryForm_FormClosed(object sender, FormClosedEventArgs e)
        { 
        }

        #region Source Control Update Functions

        /// <summary>
        /// Does nothing unless the pattern list is shown, which happens only in the general layout.
        /// Clearing the items drops the current selection, so callers read the selection first and
        /// restore it with SelectSrcInflectionPattern.
        /// </summary>
        private void UpdateSrcInflectionPattern(string src, string pos, string gender)
        {
            // Update Source Inflection Pattern
            if (cbSrcInflectionPattern.Visible)
            {
                cbSrcInflectionPattern.Items.Clear();

                // The helper's result is treated as an array of strings; an element that is not a
                // string would make the foreach cast throw.
                Array ary = (Array)m_entryHelper.GetSourcePattern(m_xlateHelper.GetCurrentEngine(), m_xlateHelper.GetCurrentEnginePair(), src, pos, gender);
                // When the helper returns no patterns, the list stays cleared and the combo box is
                // disabled until a later word has patterns.
                if (ary == null || ary.Length <= 0)
                {
                    // With no patterns, the list stays empty and disabled until a later query
                    // returns some.
                    cbSrcInflectionPattern.Enabled = false;
                    return;
                }
                cbSrcInflectionPattern.Enabled = true;

                foreach (string pattern in ary)
                {
                    // The display text comes from the trimmed key, while Value keeps the helper's
                    // untrimmed string so it can be passed back to the helper and saved unchanged.
                    EntryAttrItem ite = new EntryAttrItem((string)m_UIPattern[pattern.Trim()], pattern);
                    cbSrcInflectionPattern.Items.Add(ite);
                }
            }
        }
        
        /// <summary>
        /// Selects the item whose Value equals pat with an ordinal, case-sensitive match, otherwise
        /// the first item, and returns the selected value. It returns null only when the list is
        /// empty. For example, pat "(Add -es)" with items ["(Add -s)", "(Add -es)"] selects the
        /// second item.
        /// </summary>
        private string SelectSrcInflectionPattern(string pat)
        {
            string retPat = null;

            if (cbSrcInflectionPattern.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(pat))
                {
                    foreach (EntryAttrItem ite in cbSrcInflectionPattern.Items)
                    {
                        if (ite.Value == pat)
                        {
                            cbSrcInflectionPattern.SelectedItem = ite;
                            retPat = ite.Value;
                            break;
                        }
                    }
                }

                if (retPat == null)
                {
                    // The first-item fallback also covers a null or empty pat. The
                    // SelectedIndexChanged raised here is absorbed by m_loading or m_updating.
                    cbSrcInflectionPattern.SelectedIndex = 0;

                    EntryAttrItem ite = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
                    retPat = ite.Value;
                }
            }

            return retPat;
        }

        /// <summary>
        /// Fills the read-only preview with the forms the helper derives from the word, part of
        /// speech, gender and pattern, one form per line.
        /// </summary>
        private void UpdateSrcInflection(string src, string pos, string gender, string pat)
        {
            if (tbSrcInflection.Visible)
            {
                Array ary = (Array)m_entryHelper.GetSourceInflectWord(m_xlateHelper.GetCurrentEngine(), m_xlateHelper.GetCurrentEnginePair(), src, pos, gender, pat);
                // With no forms the preview is cleared and disabled until a later word has forms.
                if (ary == null || ary.Length <= 0)
                {
                    // An empty answer blanks and disables the preview so stale forms from an
                    // earlier word do not remain.
                    tbSrcInflection.Text = "";
                    tbSrcInflection.Enabled = false;
                    return;
                }
                tbSrcInflection.Enabled = true;

                string text = "";
                foreach (string inf in ary)
                {
                    // Null and empty forms are skipped, so ["cat", "", "cats"] becomes "cat" and
                    // "cats" on two lines with no blank line between them.
                    if (!string.IsNullOrEmpty(inf))
                    {
                        // The CRLF separator goes only between forms, never before the first one
                        // or after the last.
                        if (text.Length > 0) 
                            text += "\r\n";
                        text += inf;
                    }
                }
                tbSrcInflection.Text = text;
            }
	    }

        /// <summary>
        /// Works like UpdateSrcInflectionPattern, but for genders, and only when the gender list is
        /// shown (non-English sources in the general layout).
        /// </summary>
        private void UpdateSrcGender(string src, string pos)
        {
            // Update Source Gender
            if (cbSrcGender.Visible)
            {
                cbSrcGender.Items.Clear();

                Array ary = (Array)m_entryHelper.GetSourceGender(m_xlateHelper.GetCurrentEngine(), m_xlateHelper.GetCurrentEnginePair(), src, pos);
                if (ary == null || ary.Length <= 0)
                {
                    cbSrcGender.Enabled = false;
                    return;
                }
                cbSrcGender.Enabled = true;

                foreach (string gender in ary)
                {
                    // The display text comes from the gender table, while the raw string is kept
                    // as Value for saving.
                    EntryAttrItem ite = new EntryAttrItem((string)m_UIGender[gender.Trim()], gender);
                    cbSrcGender.Items.Add(ite);
                }
            }
        }

        /// <summary>
        /// Same selection rule as SelectSrcInflectionPattern: an exact match, otherwise the first
        /// item, or null if the list is empty.
        /// </summary>
        private string SelectSrcGender(string gender)
        {
            string retGender = null;

            if (cbSrcGender.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(gender))
                {
                    foreach (EntryAttrItem ite in cbSrcGender.Items)
                    {
                        if (ite.Value == gender)
                        {
                            cbSrcGender.SelectedItem = ite;
                            retGender = ite.Value;
                            break;
                        }
                    }
                }

                if (retGender == null)
                {
                    cbSrcGender.SelectedIndex = 0;

                    EntryAttrItem ite = (EntryAttrItem)cbSrcGender.SelectedItem;
                    retGender = ite.Value;
                }
            }

            return retGender;
        }

        #endregion Source Control Update Functions

        #region Target Control Update Functions

        // This method is not used for the present.
        private void UpdateTrgGender(string trg, string pos)
        {
            // Update Target Gender
            if (cbTrgGender.Visible)
            {
                // Mirrors UpdateSrcGender for the target list and checks Visible the same way.
                cbTrgGender.Items.Clear();

                Array ary = (Array)m_entryHelper.GetTargetGender(m_xlateHelper.GetCurrentEngine(), m_xlateHelper.GetCurrentEnginePair(), trg, pos);
                if (ary == null || ary.Length <= 0)
                {
                    cbTrgGender.Enabled = false;
                    return;
                }

                foreach (string gender in ary)
                {
                    // Display text comes from the gender table, as on the source side.
                    EntryAttrItem ite = new EntryAttrItem((string)m_UIGender[gender.Trim()], gender);
                    cbTrgGender.Items.Add(ite);
                }
            }
        }
        
        /// <summary>
        /// Same selection rule as SelectSrcGender, applied to the target gender list.
        /// </summary>
        private string SelectTrgGender(string gender)
        {
            string retGender = null;

            if (cbTrgGender.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(gender))
                {
                    foreach (EntryAttrItem ite in cbTrgGender.Items)
                    {
                        if (ite.Value == gender)
                        {
                            cbTrgGender.SelectedItem = ite;
                            retGender = ite.Value;                        
                            break;
                        }
                    }
                }

                if (retGender == null)
                {
                    cbTrgGender.SelectedIndex = 0;

                    EntryAttrItem ite = (EntryAttrItem)cbTrgGender.SelectedItem;
                    retGender = ite.Value;
                }
            }

            return retGender;
        }

        #endregion Target Control Update Functions

        /// <summary>
        /// Re-derives the source lists and the preview from the current text and selections,
        /// keeping earlier selections wherever they are still offered.
        /// </summary>
        private void UpdateControl()
        {
            // Events raised while Load fills controls are ignored entirely and do not mark the
            // form dirty.
            if (m_loading) return;

            m_dirty = true;           
         
            // Nested calls caused by the refilling below stop here, after marking the form dirty.
            if (m_updating == true)  return;
            m_updating = true;
            
            // Update Inflection Pattern, Gender and Inflection
            string curPair = m_xlateHelper.GetCurrentEnginePair();
            string[] pair = StrUtil.SplitLanguagePair(curPair);
        
            // The Chinese pairs have no pattern or gender controls. The Korean and Russian pairs
            // do pass this check, but their lists are hidden, so the Update methods return early
            // and nothing is selected.
            if (curPair != "Japanese to ChineseS" && curPair != "Japanese to ChineseT" && 
                curPair != "ChineseS to Japanese" && curPair != "ChineseT to Japanese")
            {
                // English sources have no gender, so the patterns are queried as a noun with a
                // null gender.
                if (pair[0] == "English")
                {
                    if (!string.IsNullOrEmpty(tbSrcSingular.Text))
                    {
                        // The current pattern is read before the list is cleared so the same
                        // choice can be restored if it is still offered.
                        EntryAttrItem itePattern = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
                        string tempPattern = (itePattern != null) ? itePattern.Value : null;

                        UpdateSrcInflectionPattern(tbSrcSingular.Text, c_Noun, null);
                        SelectSrcInflectionPattern(tempPattern);
                    }

                    // The preview is refreshed only when a pattern ended up selected; an empty
                    // pattern list leaves the previous preview text.
                    if (!string.IsNullOrEmpty(tbSrcSingular.Text) && 
                        cbSrcInflectionPattern.SelectedItem != null)
                    {
                        EntryAttrItem itePattern = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
                        UpdateSrcInflection(tbSrcSingular.Text, c_Noun, null, itePattern.Value);
                    }
                }
                else
                {
                    // Gender comes first because the pattern list depends on the chosen gender,
                    // and the forms depend on both.
                    if (!string.IsNullOrEmpty(tbSrcSingular.Text))
                    {
                        EntryAttrItem iteGender = (EntryAttrItem)cbSrcGender.SelectedItem;
                        string tempGender = (iteGender != null) ? iteGender.Value : null;

                        UpdateSrcGender(tbSrcSingular.Text, c_Noun);
                        SelectSrcGender(tempGender);
                    }

                    if (!string.IsNullOrEmpty(tbSrcSingular.Text) && 
                        cbSrcGender.SelectedItem != null)
                    {
                        // The pattern is read before UpdateSrcInflectionPattern clears the list,
                        // then restored if the new list offers it.
                        EntryAttrItem itePattern = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
                        string tempPat = (itePattern != null) ? itePattern.Value : null;   
                       
                        EntryAttrItem iteGender  = (EntryAttrItem)cbSrcGender.SelectedItem;

                        UpdateSrcInflectionPattern(tbSrcSingular.Text, c_Noun, iteGender.Value);
                        SelectSrcInflectionPattern(tempPat);                     
                    }

                    // The forms are recomputed only when the word, the gender and the pattern are
                    // all present.
                    if (!string.IsNullOrEmpty(tbSrcSingular.Text) && 
                        cbSrcGender.SelectedItem != null &&
                        cbSrcInflectionPattern.SelectedItem != null)
                    {
                        EntryAttrItem iteGender = (EntryAttrItem)cbSrcGender.SelectedItem;
                        EntryAttrItem itePat    = (EntryAttrItem)cbSrcInflectionPattern.SelectedItem;
 
                        UpdateSrcInflection(tbSrcSingular.Text, c_Noun, iteGender.Value, itePat.Value);                        
                    }
                }
            }

            // Re-arms the guard so the next user edit triggers a full refresh.
            m_updating = false;
        }
      
        /// <summary>
        /// Every edit event, including edits to the target fields that the queries ignore, goes
        /// through UpdateControl and marks the form dirty.
        /// </summary>
        private void tbSrcSingular_TextChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void tbSrcPlural_TextChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void cbSrcInflectionPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void cbSrcGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void tbTrgSingular_TextChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void tbTrgPlural_TextChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void cbTrgGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }
        
        #region Event handle for button click

        /// <summary>
        /// m_OK is set before the DialogResult that closes the form, so it is already true when
        /// FormClosing runs (Mono raises FormClosing as soon as DialogResult is set).
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes the modal form, which raises FormClosing, where the
            // save takes place.
            m_OK = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, so the form closes after this
            // handler, and FormClosing skips saving because m_OK is false.
            m_OK = false;
        }

        #endregion Event handle for button click
    }
}
