namespace JsonEngine {
public enum JSON_CONSTRAINT_TYPE
{
INVALID=0 ,
ONEOF=1 ,
ALLOF=2 ,
ANYOF=3 ,
NOT=4 ,
Default=0
}

public enum JSON_DEPENDENCY_TYPE
{
INVALID=0 ,
SCHEMA=1 ,
PROPERTY=2 ,
Default=0
}
public enum JSON_POINTER_TYPE 
{
INVALID=0 ,
EXTERNAL=1 ,
INTERNAL=2 ,
DEFINITIONS=3 ,
Default=0
}

public enum JSON_TYPE 
{
INVALID=0 ,
NUMBER=1 ,
STRING=2 ,
BOOLEAN=3 ,
ARRAY=4 ,
OBJECT=5 ,
NULL=6 ,
INTEGER=7 ,
Default=0
}
public enum JSON_VERSION 
{
INVALID=0 ,
V4=1 ,
Default=0
}} // namespace Json parse ADT
