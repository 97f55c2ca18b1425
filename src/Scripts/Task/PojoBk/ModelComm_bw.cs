/*
 * String-keyed dictionary of arbitrary object values, adding no members.
 */
using System.Collections.Generic;

public class ModelComm_bw : Dictionary<string, object>
{
}
