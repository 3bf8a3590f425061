/*
 * One store product identifier sent by the server; kept as its raw data.
 */
using DorvaDex.Data;

public class ServicePurchaseIdentifierData : ServiceData
{
}
