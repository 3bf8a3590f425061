/*
 * An icon with a label (a VIP tier reward); kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceIconLabelData : ServiceData
{
}
