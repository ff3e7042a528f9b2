/*
 * These tests pin the helper rules the tabs depend on. ColumnData splits "table.column alias"
 * specs, and GetTableData chooses keys for each row. The ACEQuery readers fall back to defaults,
 * and the date conversions use a fixed field order. ListView subitem keys, form lookup and child
 * enabling on the control tree are checked too, as is the text HintResultToUser shows. Only the
 * tests that need an engine or query start a database through Site.Start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Controls;
using PelroVia.ClientACEInterfaceCS.Entities;
using PelroVia.ClientACEInterfaceCS.Extensions;
using Xunit;

namespace ClientACEInterfaceCS.Tests
{
    /// <summary>
    /// The rules of ACEDatabaseExtensions and ControlExtensions that the tabs rest on.
    /// </summary>
    public class ExtensionsTests
    {
        [Fact]
        public void ColumnDataParsesTableColumnAndAlias()
        {
            var aliased = new ACEDatabaseExtensions.ColumnData("u.name nm");
            // With an alias, every part is upper-cased. The search name and column title both
            // become the alias NM, and the table is U.
            Assert.Equal(new[] { "U", "NM", "NM", "NM" }, new[] { aliased.Table, aliased.Alias, aliased.SearchName, aliased.ColumnTitle });
            var qualified = new ACEDatabaseExtensions.ColumnData("u.name");
            // Without an alias, the search name is the bare column NAME and the title is
            // table-qualified as U.NAME.
            Assert.Equal(new[] { "U", null, "NAME", "U.NAME" }, new[] { qualified.Table, qualified.Alias, qualified.SearchName, qualified.ColumnTitle });
            var bare = new ACEDatabaseExtensions.ColumnData(" name");
            // A spec without a table has a null table, and a leading space is trimmed from the
            // name.
            Assert.Equal(new[] { null, "NAME", "NAME" }, new[] { bare.Table, bare.SearchName, bare.ColumnTitle });
            // An empty spec is expected to throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new ACEDatabaseExtensions.ColumnData(""));
        }

        [Fact]
        public void GetTableDataKeysRowsByEngineNamesForStarAndByColumnTitlesForAList()
        {
            AccessEngine engine = Site.Start();
            Dictionary<string, string> all = engine.GetTableData("Authorizations", "*", "AuthId = 'A000000000000003'")[0];
            // With "*", keys are the engine's column names as written in the table, in table
            // order.
            Assert.Equal(new[] { "AuthId", "ShortName", "Name" }, all.Keys);
            Dictionary<string, string> listed = engine.GetTableData("Devices d", "d.Id, d.ParentDevice parent", "d.Id = 'D000000000000001'")[0];
            // With a column list, keys are the ColumnTitle values: "d.Id" gives D.ID and
            // "d.ParentDevice parent" gives PARENT.
            Assert.Equal(new[] { "D.ID", "PARENT" }, listed.Keys);
            // A NULL value comes back as an empty string, not null.
            Assert.Equal("", listed["PARENT"]);
            // A result column that matches no listed entry is keyed by the engine's name.
            Assert.Equal("1", engine.GetTableData("Clients", "Name, Type + 1", "Type = 0")[0]["Type + 1"]);
            // An unknown table gives an empty list rather than an exception.
            Assert.Empty(engine.GetTableData("NoSuchTable"));
        }

        [Fact]
        public void ReadersAnswerNullNonNumericAndUnreadableValuesWithTheirDefaults()
        {
            using (ACEQuery query = new ACEQuery(Site.Start()))
            {
                query.Select("NULL AS Empty, 'abc' AS Text, '12' AS Number, 'Standard' AS Kind", "Clients", "Type = 0");
                Assert.True(query.FetchNextRow());
                // IsNull is true both for a NULL value and for a column the row doesn't contain.
                Assert.Equal(new[] { true, false, true }, new[] { query.IsNull("Empty"), query.IsNull("Text"), query.IsNull("Missing") });
                Assert.Equal(new[] { null, "abc", null }, new[] { query.GetString("Empty"), query.GetString("Text"), query.GetString("Missing") });
                // Text that is not a number reads as 0, just like NULL or a missing column. "12"
                // parses to 12.
                Assert.Equal(new[] { 0, 0, 12, 0 }, new[] { query.GetInt("Empty"), query.GetInt("Text"), query.GetInt("Number"), query.GetInt("Missing") });
                Assert.Equal(new[] { 0L, 0L, 12L, 0L }, new[] { query.GetLong("Empty"), query.GetLong("Text"), query.GetLong("Number"), query.GetLong("Missing") });
                // GetAnyEnum parses the enum member's name ("Standard") and returns the given
                // default for NULL, unknown text or a missing column.
                Assert.Equal(new[] { ClientType.Unknown, ClientType.Unknown, ClientType.Standard, ClientType.Unknown },
                    new[] { query.GetAnyEnum("Empty", ClientType.Unknown), query.GetAnyEnum("Text", ClientType.Unknown), query.GetAnyEnum("Kind", ClientType.Unknown), query.GetAnyEnum("Missing", ClientType.Unknown) });
            }
        }

        [Fact]
        public void ConvertDateTakesDayMonthYearAndConvertDateTimeYearFirst()
        {
            DateTime? date = new DateTime(2027, 3, 4, 5, 6, 7);
            ACEDateT aceDate = date.ConvertDate();
            // ConvertDate keeps only day, month and year and drops the time.
            Assert.Equal(new[] { 4, 3, 2027 }, new[] { aceDate.m_iDay, aceDate.m_iMonth, aceDate.m_iYear });
            // ConvertDateTime's text is year-first, with hours, minutes and seconds.
            Assert.Equal("2027-03-04 05:06:07", date.ConvertDateTime().ToString());
            Assert.Null(((DateTime?)null).ConvertDate());
            Assert.Null(((DateTime?)null).ConvertDateTime());
        }

        [Fact]
        public void SetSubitemKeysNamesOnlyTheSubitemsThatExist()
        {
            ListView list = new ListView();
            list.Items.Add(new ListViewItem(new[] { "a", "b" }));
            // Three keys are given for a row with two subitems. The surplus key is ignored, and no
            // subitem is added for it.
            list.SetSubitemKeys("First", "Second", "Third");
            Assert.Equal("b", list.Items[0].SubItems["Second"].Text);
            Assert.Equal(2, list.Items[0].SubItems.Count);
        }

        [Fact]
        public void GetParentFormSkipsTheControlItselfAndEnableControlTouchesDirectChildrenOnly()
        {
            // The tree is form, then group, then the direct button and a panel, and the panel
            // holds the nested button.
            Form form = new Form();
            GroupBox group = new GroupBox();
            Panel inner = new Panel();
            Button direct = new Button(), nested = new Button();
            inner.Controls.Add(nested);
            group.Controls.AddRange(new Control[] { direct, inner });
            form.Controls.Add(group);
            Assert.Same(form, nested.GetParentForm());
            // The lookup starts at the control's parent, so a form with no parent gives null
            // instead of itself.
            Assert.Null(form.GetParentForm());
            // Only Buttons directly inside the group change. The button inside the panel stays
            // enabled.
            group.EnableControl<Button>(false);
            Assert.False(direct.Enabled);
            Assert.True(nested.Enabled);
        }

        [Fact]
        public void HintResultToUserShowsTheSuccessTextOrTheFailTextWithTheEnginesError()
        {
            DoorCommandsTab tab = new DoorCommandsTab(Site.Start());
            string error = tab.AccessEngine.GetErrorString(API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR);
            Assert.Equal(new[] { "done", Environment.NewLine + error, "failed" + Environment.NewLine }, Window.Messages(() =>
            {
                tab.HintResultToUser(API_RETURN_CODES_CS.API_SUCCESS, "done", "failed");
                // An empty success text shows no box at all, which is why four calls give three
                // messages.
                tab.HintResultToUser(API_RETURN_CODES_CS.API_SUCCESS, "", "failed");
                // A null fail text still leaves the line break before the engine's error text.
                tab.HintResultToUser(API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR, "done", null);
                // Without an engine, the fail text is followed by the line break alone, with no
                // error text.
                tab.AccessEngine = null;
                tab.HintResultToUser(API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR, "done", "failed");
            }));
        }
    }
}
