/*
 * Checks that each DatasetUpdateInfo factory sets its command and routes each argument into a
 * particular field, using a dataset named "People". Several fields are compared at once by packing
 * them into value tuples, which compare element by element, so one assertion fails if any field is
 * off. Assert.Same checks that column lists, row values and row index lists are stored as the
 * caller's own instances. The move test also checks which fields stay at their defaults, null for
 * names and 0 for indexes, when the other form of move is chosen.
 */
using System.Collections.Generic;
using AutoMate.ActionPlugin;
using Xunit;

namespace AutoMate.ActionPlugin.Tests
{
    /// <summary>
    /// Tests of the <see cref="DatasetUpdateInfo"/> factories: each sets its command and the fields
    /// that its comments name.
    /// </summary>
    public class DatasetUpdateInfoTests
    {
        /// <summary>
        /// Create and clone describe the dataset itself.
        /// </summary>
        [Fact]
        public void DatasetFactories_DescribeCreateAndClone()
        {
            // The array is kept in a variable so that Assert.Same below can check that the factory
            // stores this very instance.
            var columns = new[] { "Name", "Age" };
            var create = DatasetUpdateInfo.CreateForCreate("People", "all", columns);
            Assert.Equal(DatasetActionCommand.Create, create.Command);
            Assert.Equal(("People", "all"), (create.DatasetName, create.DatasetDescription));
            Assert.Same(columns, create.ColumnNames);

            var clone = DatasetUpdateInfo.CreateForClone("People", "Copy", "copy", true);
            Assert.Equal(DatasetActionCommand.Clone, clone.Command);
            // The tuple follows argument order: source name, clone name, description, then the
            // schema-only flag.
            Assert.Equal(("People", "Copy", "copy", true), (clone.DatasetName, clone.DatasetCloneName, clone.DatasetDescription, clone.IsSchemaOnly));
        }

        /// <summary>
        /// The row factories carry their rows in the fields their comments name, -1 by default.
        /// </summary>
        [Fact]
        public void RowFactories_CarryTheirRows()
        {
            var values = new Dictionary<string, string> { ["Name"] = "Ann" };
            var insert = DatasetUpdateInfo.CreateForAddRowInsert("People", values);
            // The insert factory takes no index, so this checks that InsertFieldIndex is -1 when
            // only values are given.
            Assert.Equal((DatasetActionCommand.RowInsert, -1), (insert.Command, insert.InsertFieldIndex));
            Assert.Same(values, insert.ColumnNamesWithValues);

            var move = DatasetUpdateInfo.CreateForAddRowMove("People", 1, 4);
            // The first index, 1, lands in ReferenceFieldIndex and the second, 4, in
            // InsertFieldIndex.
            Assert.Equal((DatasetActionCommand.RowMove, 1, 4), (move.Command, move.ReferenceFieldIndex, move.InsertFieldIndex));

            var delete = DatasetUpdateInfo.CreateForAddRowDelete("People", 2);
            // A single-row delete keeps the row to remove, 2 here, in InsertFieldIndex.
            Assert.Equal((DatasetActionCommand.RowDelete, 2), (delete.Command, delete.InsertFieldIndex));

            var rows = new List<int> { 0, 3 };
            var deleteList = DatasetUpdateInfo.CreateForAddListOfRowsDelete("People", rows);
            Assert.Equal(DatasetActionCommand.ListOfRowsDelete, deleteList.Command);
            Assert.Same(rows, deleteList.InsertFieldIndexes);
        }

        /// <summary>
        /// The column insert, delete and rename factories carry names and indexes in their fields.
        /// </summary>
        [Fact]
        public void ColumnFactories_CarryTheirColumns()
        {
            var insertAt = DatasetUpdateInfo.CreateForAddColumnInsertByIndex("People", "City");
            // This factory takes no index either, so InsertFieldIndex stays -1 and only the new
            // column's name is set.
            Assert.Equal((DatasetActionCommand.ColumnInsertByIndex, -1, "City"), (insertAt.Command, insertAt.InsertFieldIndex, insertAt.InsertColumnName));

            var insertBy = DatasetUpdateInfo.CreateForAddColumnInsertByName("People", "City", "Age", RelativePosition.Before);
            Assert.Equal((DatasetActionCommand.ColumnInsertByName, "City", "Age", RelativePosition.Before), (insertBy.Command, insertBy.InsertColumnName, insertBy.ReferenceColumnName, insertBy.Position));

            var addDeleteAt = DatasetUpdateInfo.CreateForAddColumnDeleteByIndex("People", 2);
            // This factory keeps index 2 in InsertFieldIndex, while CreateForColumnDeleteByIndex
            // below keeps it in ReferenceFieldIndex under the same command, so code that reads the
            // index must know which factory built the instance.
            Assert.Equal((DatasetActionCommand.ColumnDeleteByIndex, 2), (addDeleteAt.Command, addDeleteAt.InsertFieldIndex));

            var addDeleteBy = DatasetUpdateInfo.CreateForAddColumnDeleteByName("People", "Age");
            Assert.Equal((DatasetActionCommand.ColumnDeleteByName, "Age"), (addDeleteBy.Command, addDeleteBy.InsertColumnName));

            var deleteAt = DatasetUpdateInfo.CreateForColumnDeleteByIndex("People", 2);
            Assert.Equal((DatasetActionCommand.ColumnDeleteByIndex, 2), (deleteAt.Command, deleteAt.ReferenceFieldIndex));

            var deleteBy = DatasetUpdateInfo.CreateForColumnDeleteByName("People", "Age");
            Assert.Equal((DatasetActionCommand.ColumnDeleteByName, "People", "Age"), (deleteBy.Command, deleteBy.DatasetName, deleteBy.ReferenceColumnName));

            var renameAt = DatasetUpdateInfo.CreateForColumnRenameByIndex("People", "Years", 1);
            // Renaming by index puts the new name "Years" in ReferenceColumnName, next to index 1
            // in ReferenceFieldIndex.
            Assert.Equal((DatasetActionCommand.ColumnRenameByIndex, 1, "Years"), (renameAt.Command, renameAt.ReferenceFieldIndex, renameAt.ReferenceColumnName));

            var renameBy = DatasetUpdateInfo.CreateForColumnRenameByName("People", "Age", "Years");
            // Renaming by name puts the new name "Years" in InsertColumnName and the old name
            // "Age" in ReferenceColumnName, so the two rename factories keep the new name in
            // different fields.
            Assert.Equal((DatasetActionCommand.ColumnRenameByName, "Years", "Age"), (renameBy.Command, renameBy.InsertColumnName, renameBy.ReferenceColumnName));
        }

        /// <summary>
        /// A move takes its source by index or by name, and its destination by index or by name.
        /// </summary>
        [Fact]
        public void ColumnMove_TakesSourceAndDestinationByIndexOrName()
        {
            // The arguments are command, dataset, source name, source index, position, destination
            // name and destination index; with ColumnMoveByIndex only the indexes 1 and 3 are
            // kept.
            var byIndex = DatasetUpdateInfo.CreateForColumnMove(DatasetActionCommand.ColumnMoveByIndex, "People", "Age", 1, RelativePosition.Index, "City", 3);
            Assert.Equal((DatasetActionCommand.ColumnMoveByIndex, RelativePosition.Index, 1, 3), (byIndex.Command, byIndex.Position, byIndex.ReferenceFieldIndex, byIndex.InsertFieldIndex));
            Assert.Null(byIndex.ReferenceColumnName);
            Assert.Null(byIndex.InsertColumnName);

            // Both relative positions are tried, because a by-name move can place the column
            // before or after its destination.
            foreach (var position in new[] { RelativePosition.After, RelativePosition.Before })
            {
                var byName = DatasetUpdateInfo.CreateForColumnMove(DatasetActionCommand.ColumnMoveByName, "People", "Age", 1, position, "City", 3);
                Assert.Equal((DatasetActionCommand.ColumnMoveByName, position, "Age", "City"), (byName.Command, byName.Position, byName.ReferenceColumnName, byName.InsertColumnName));
                // Although 1 and 3 are passed, a by-name move leaves both indexes at 0.
                Assert.Equal((0, 0), (byName.ReferenceFieldIndex, byName.InsertFieldIndex));
            }
        }
    }
}
