// Moved out of EnumsTypes.cs so that the enums build without the BIFF record layer.
struct Endpoints
{
    public BiffRecord Start;

    public BiffRecord End;
}
