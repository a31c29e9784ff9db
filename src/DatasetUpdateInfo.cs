using System.Collections.Generic;

namespace AutoMate.ActionPlugin
{
    /// <summary>
    /// AutoMate DatasetActionCommand Enum
    /// </summary>
    public enum DatasetActionCommand
    {
        Create,
        Clone,
        RowInsert,
        RowMove,
        RowDelete,
        ListOfRowsDelete,
        ColumnInsertByIndex,
        ColumnInsertByName,
        ColumnMoveByIndex,
        ColumnMoveByName,
        ColumnDeleteByIndex,
        ColumnDeleteByName,
        ColumnRenameByIndex,
        ColumnRenameByName
    }

    /// <summary>
    /// Instances come only from the static CreateFor methods, each setting just the fields its
    /// command uses; every other field keeps its default (0, null or false), so readers must branch
    /// on Command before trusting a field.
    /// </summary>
    public class DatasetUpdateInfo
    {
        /// <summary>
        /// During constructing, the private constructor initializes ColumnNamesWithValues.
        /// </summary>
        private DatasetUpdateInfo()
        {
            // This default dictionary is kept only by factories that do not pass their own;
            // CreateForAddRowInsert replaces it with the caller's, which may be null.
            this.ColumnNamesWithValues = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets command type to execute.
        /// </summary>
        public DatasetActionCommand Command { get; private set; }

        /// <summary>
        /// Gets the relative position used by the action command.
        /// </summary>
        public RelativePosition Position { get; private set; }

        /// <summary>
        /// Gets dataset name.
        /// </summary>
        public string DatasetName { get; private set; }

        /// <summary>
        /// Gets dataset name to clone.
        /// </summary>
        public string DatasetCloneName { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the dataset column schema only or not.
        /// </summary>
        public bool IsSchemaOnly { get; private set; }

        /// <summary>
        /// Gets row index that needs to be removed or inserted.
        /// </summary>
        public int InsertFieldIndex { get; private set; }

        /// <summary>
        /// Gets indexes that needs to be removed.
        /// </summary>
        public List<int> InsertFieldIndexes { get; private set; }

        /// <summary>
        /// Gets Dictionary
        /// Key represents column name and Value represents 
        /// inserted value on that column.
        /// </summary>
        public IDictionary<string, string> ColumnNamesWithValues { get; private set; }

        /// <summary>
        /// Gets the field column index or row index as int.
        /// </summary>
        public int ReferenceFieldIndex { get; private set; }

        /// <summary>
        /// Gets inserted column name
        /// </summary>
        public string InsertColumnName { get; private set; }

        /// <summary>
        /// Gets inserted reference column name 
        /// </summary>
        public string ReferenceColumnName { get; private set; }

        /// <summary>
        /// Gets column names array.
        /// </summary>
        public string[] ColumnNames { get; private set; }

        /// <summary>
        /// Gets dataset description
        /// </summary>
        public string DatasetDescription { get; private set; }

        /// <summary>
        /// Creates DatasetUpdateInfo to create a new dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be created
        /// </param>
        /// <param name="description">
        /// The dataset description
        /// </param>
        /// <param name="initialColumnNames">
        /// Array of column names to initialize the dataset
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForCreate(string datasetName, string description, string[] initialColumnNames)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.Create;
            datasetUpdateInfo.DatasetName = datasetName;
            // The caller's array is stored as given, not copied, so later changes to it show
            // through ColumnNames.
            datasetUpdateInfo.ColumnNames = initialColumnNames;
            datasetUpdateInfo.DatasetDescription = description;
            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to clone a dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be cloned
        /// </param>
        /// <param name="cloneName">
        /// The new dataset name of the cloned dataset
        /// </param>
        /// <param name="description">
        /// The dataset description
        /// </param>
        /// <param name="isSchemaOnly">
        /// Indicates whether to clone the dataset column schema only or not
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForClone(string datasetName, string cloneName, string description, bool isSchemaOnly)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.Clone;
            datasetUpdateInfo.DatasetName = datasetName;
            datasetUpdateInfo.DatasetCloneName = cloneName;
            datasetUpdateInfo.IsSchemaOnly = isSchemaOnly;
            datasetUpdateInfo.DatasetDescription = description;
            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to add a row
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to add a row
        /// </param>
        /// <param name="myDictionary">
        /// ColumnName and Value associated to rowIndex
        /// </param>
        /// <param name="rowIndex">
        /// Row Index to update, default is last index
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddRowInsert(string datasetName, Dictionary<string, string> myDictionary, int rowIndex = -1)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.RowInsert;
            datasetUpdateInfo.DatasetName = datasetName;
            // A rowIndex of -1 is the default and is documented as the last row; callers must
            // treat -1 as that marker, not as an index.
            datasetUpdateInfo.InsertFieldIndex = rowIndex;
            // The caller's dictionary is stored by reference, replacing the empty one made by the
            // constructor.
            datasetUpdateInfo.ColumnNamesWithValues = myDictionary;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to move row in dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be moved in
        /// </param>
        /// <param name="currentRowIndex">
        /// Row Index to move
        /// </param>
        /// <param name="newRowIndex">
        /// Row Index to move to
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddRowMove(string datasetName, int currentRowIndex, int newRowIndex)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.RowMove;
            datasetUpdateInfo.DatasetName = datasetName;
            // For a row move the source row goes in ReferenceFieldIndex and the target row in
            // InsertFieldIndex, the reverse of what the property names suggest.
            datasetUpdateInfo.ReferenceFieldIndex = currentRowIndex;
            datasetUpdateInfo.InsertFieldIndex = newRowIndex;

            return datasetUpdateInfo;
        }
        /// <summary>
        /// Creates DatasetUpdateInfo to delete row from dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be deleted from
        /// </param>
        /// <param name="rowIndex">
        /// Row Index to delete
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddRowDelete(string datasetName, int rowIndex = -1)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.RowDelete;
            datasetUpdateInfo.DatasetName = datasetName;
            // The deleted row travels in InsertFieldIndex; -1, the default, is documented as the
            // last row.
            datasetUpdateInfo.InsertFieldIndex = rowIndex;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to delete multiple rows from dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be deleted from
        /// </param>
        /// <param name="rowIndexes">
        /// Row Indexes to delete as List of integers.
        /// Indexes should start from 0 to max index.
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddListOfRowsDelete(string datasetName, List<int> rowIndexes)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ListOfRowsDelete;
            datasetUpdateInfo.DatasetName = datasetName;
            // The list is stored as given; InsertFieldIndexes stays null for every other command.
            datasetUpdateInfo.InsertFieldIndexes = rowIndexes;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to insert column in dataset table
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be update
        /// </param>
        /// <param name="newColumnName">
        /// New Name of the column to be inserted
        /// </param>
        /// <param name="columnIndex">
        /// Column index where new column name to be inserted, default is last index
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddColumnInsertByIndex(string datasetName, string newColumnName, int columnIndex = -1)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnInsertByIndex;
            datasetUpdateInfo.DatasetName = datasetName;
            // -1, the default, is documented as appending after the last column.
            datasetUpdateInfo.InsertFieldIndex = columnIndex;
            datasetUpdateInfo.InsertColumnName = newColumnName;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to insert column in dataset table
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be update
        /// </param>
        /// <param name="newColumnName">
        /// New Name of the column to be inserted
        /// </param>
        /// <param name="targetColumnName">
        /// Column name where new column name to be inserted next to it.
        /// </param>
        /// <param name="relativePosition">
        /// Relative position of the new column name to the target column name.
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddColumnInsertByName(string datasetName, string newColumnName, string targetColumnName, RelativePosition relativePosition)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnInsertByName;
            datasetUpdateInfo.DatasetName = datasetName;
            datasetUpdateInfo.InsertColumnName = newColumnName;
            datasetUpdateInfo.ReferenceColumnName = targetColumnName;
            // Position says whether the new column goes before or after ReferenceColumnName.
            datasetUpdateInfo.Position = relativePosition;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to delete column in dataset table
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be update
        /// </param>
        /// <param name="columnIndex">
        /// Column index to be removed
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddColumnDeleteByIndex(string datasetName, int columnIndex)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnDeleteByIndex;
            datasetUpdateInfo.DatasetName = datasetName;
            // This delete-by-index factory carries the index in InsertFieldIndex, while
            // CreateForColumnDeleteByIndex uses ReferenceFieldIndex for the same command, so a
            // reader must know which factory built the instance.
            datasetUpdateInfo.InsertFieldIndex = columnIndex;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to delete column in dataset table
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be update
        /// </param>
        /// <param name="columnName">
        /// Name of the column to be removed
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForAddColumnDeleteByName(string datasetName, string columnName)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnDeleteByName;
            datasetUpdateInfo.DatasetName = datasetName;
            // The column to delete is carried in InsertColumnName here, while
            // CreateForColumnDeleteByName puts it in ReferenceColumnName.
            datasetUpdateInfo.InsertColumnName = columnName;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to move column in dataset table
        /// </summary>
        /// <param name="command">DatasetActionCommand enum - should be ColumnMoveByIndex or ColumnMoveByName.</param>
        /// <param name="datasetName">
        /// The name of the dataset to be update
        /// </param>
        /// <param name="sourceColumnName">
        /// Source Column Name to be moved.
        /// </param>
        /// <param name="sourceColumnIndex">
        /// Source Column Index to be moved.
        /// </param>
        /// <param name="moveToPosition">
        /// Relative position to move the source column to.
        /// </param>
        /// <param name="destinationColumnName">
        /// Destination column name. Used when moveToPosition is After or Before.
        /// </param>
        /// <param name="destinationColumnIndex">
        /// Destination column index. Used when moveToPosition is Index.
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForColumnMove(DatasetActionCommand command, string datasetName, 
            string sourceColumnName, int sourceColumnIndex, RelativePosition moveToPosition, 
            string destinationColumnName, int destinationColumnIndex)
        {
            // Command is taken from the caller, so this one factory serves both ColumnMoveByIndex
            // and ColumnMoveByName; any other command value is treated as by-name below.
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo()
            {
                Command = command,
                DatasetName = datasetName,
                Position = moveToPosition
            };

            // Only one source field is set: the index for ColumnMoveByIndex, the name for anything
            // else.
            if (command == DatasetActionCommand.ColumnMoveByIndex)
                datasetUpdateInfo.ReferenceFieldIndex = sourceColumnIndex;
            else
                datasetUpdateInfo.ReferenceColumnName = sourceColumnName;

            // The destination goes into InsertFieldIndex for Index, into InsertColumnName for
            // After or Before, and nowhere for any other position.
            if (moveToPosition == RelativePosition.Index)
                datasetUpdateInfo.InsertFieldIndex = destinationColumnIndex;
            else if (moveToPosition == RelativePosition.After || moveToPosition == RelativePosition.Before)
                datasetUpdateInfo.InsertColumnName = destinationColumnName;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to delete column from dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be updated
        /// </param>
        /// <param name="columnIndex">
        /// Index of column to be deleted, default is the last index of the column
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForColumnDeleteByIndex(string datasetName, int columnIndex = -1)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnDeleteByIndex;
            datasetUpdateInfo.DatasetName = datasetName;
            // Unlike CreateForAddColumnDeleteByIndex, this factory puts the column in
            // ReferenceFieldIndex; -1, the default, is documented as the last column.
            datasetUpdateInfo.ReferenceFieldIndex = columnIndex;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to delete column from dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be updated
        /// </param>
        /// <param name="columnName">
        /// Name of column to be deleted
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForColumnDeleteByName(string datasetName, string columnName)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            // Deletes by name: the name of the column goes in ReferenceColumnName.
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnDeleteByName;
            datasetUpdateInfo.DatasetName = datasetName;
            datasetUpdateInfo.ReferenceColumnName = columnName;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to rename column in dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be updated
        /// </param>
        /// <param name="newColumnName">
        /// New name of column
        /// </param>
        /// <param name="columnIndex">
        /// Current Index of column to be updated, default is the last index of the column
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForColumnRenameByIndex(string datasetName, string newColumnName, int columnIndex = -1)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnRenameByIndex;
            datasetUpdateInfo.DatasetName = datasetName;
            // For a rename by index the new name sits in ReferenceColumnName and the column index
            // in ReferenceFieldIndex.
            datasetUpdateInfo.ReferenceFieldIndex = columnIndex;
            datasetUpdateInfo.ReferenceColumnName = newColumnName;

            return datasetUpdateInfo;
        }

        /// <summary>
        /// Creates DatasetUpdateInfo to rename column in dataset
        /// </summary>
        /// <param name="datasetName">
        /// The name of the dataset to be updated
        /// </param>
        /// <param name="existingColumnName">
        /// Existing name of column
        /// </param>
        /// <param name="newColumnName">
        /// New name of column
        /// </param>
        /// <returns>
        /// DatasetUpdateInfo instance
        /// </returns>
        public static DatasetUpdateInfo CreateForColumnRenameByName(string datasetName, string existingColumnName, string newColumnName)
        {
            DatasetUpdateInfo datasetUpdateInfo = new DatasetUpdateInfo();
            datasetUpdateInfo.Command = DatasetActionCommand.ColumnRenameByName;
            datasetUpdateInfo.DatasetName = datasetName;
            // For a rename by name the new name sits in InsertColumnName and the existing one in
            // ReferenceColumnName, the opposite slot from the by-index rename.
            datasetUpdateInfo.InsertColumnName = newColumnName;
            datasetUpdateInfo.ReferenceColumnName = existingColumnName;
            return datasetUpdateInfo;
        }
    }
}
