// Stand-in for the IRISConnect SDK's data types (Node, Database, ObjectType, IndexField, ErrorCode, ErrorMessage):
// only the members the connectors use.
namespace IRISConnect
{
    public enum ErrorCode
    {
        ERROR_CODE_NONE = 0,
        ERROR_CODE_NOT_CONNECTED,
        ERROR_CODE_NOT_FOUND,
        ERROR_CODE_ALREADY_EXISTS,
        ERROR_CODE_IO
    }

    /// <summary>An error of the connection; it converts to its message text.</summary>
    public class ErrorMessage
    {
        public ErrorCode code;
        public string message;

        public ErrorMessage(ErrorCode code, string message)
        {
            this.code = code;
            this.message = message;
        }

        public static implicit operator string(ErrorMessage error)
        {
            return error == null ? null : error.message;
        }
    }

    /// <summary>An entry of the destination tree (a collection or an import job).</summary>
    public class Node
    {
        public string name;
        public string ID;
        public string type;
    }

    public class Database
    {
        public string name;
        public string ID;
    }

    /// <summary>An object type of a database; content tells what it holds (e.g. collection, document, binary).</summary>
    public class ObjectType
    {
        public string name;
        public string content;
    }

    public class IndexField
    {
        public string name;
        public string value;
        public bool mandatory;

        public IndexField(string name, string value, bool mandatory)
        {
            this.name = name;
            this.value = value;
            this.mandatory = mandatory;
        }
    }
}
