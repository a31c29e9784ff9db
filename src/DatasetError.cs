namespace AutoMate.ActionPlugin
{
    /// <summary>
    /// Each member's number is the error code reported for that dataset failure, so the values must
    /// stay as they are.
    /// </summary>
    public enum DatasetError
    {
        // Dataset errors

        /// <exception cref="DatasetException"/>
        ActionDatasetNotSupported = 19999,

        /// <exception cref="DatasetException"/>
        CouldNotCreateDataset = 61001,

        /// <exception cref="DatasetException"/>
        BadDatasetName = 15546,

        /// <exception cref="DatasetException" /> 
        VariableNotExist = 18002,

        /// <exception cref="DatasetException"/>
        VariableNotSet = 18003,

        /// <exception cref="DatasetException" />
        DatasetIndexOutOfRangeFail = 16203,

        /// <exception cref="DatasetException" />
        DuplicateColumnName = 16204,

        /// <exception cref="DatasetException" />
        ColumnDoesNotExist = 16205,

        /// <exception cref="DatasetException" />
        MissingDatasetName = 16206
    }
}
