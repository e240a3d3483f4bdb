/*
 * Builds a SOAP client proxy at run time from a service description, calls its operations by name
 * and turns the result into a DataTable. GetResult and GetMethods each start with
 * GetWebServiceInstance, which downloads, imports and compiles the description again on every
 * call. GetResult then converts the caller's arguments to the proxy method's parameter types and
 * invokes it. ConvertToDataTable shapes the returned value into rows and columns by whether it is
 * a scalar, a flat array or a jagged array.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VALBEZA.Framework.Tools.WebServices
{
    public class RuntimeServices
    {

        /// <summary>
        /// Downloads the service description at url + "?wsdl", generates a SOAP 1.2 client proxy,
        /// compiles it in memory and returns an instance of the proxy class. Throws if the import
        /// reports any warning, the proxy does not compile or no proxy class is found.
        /// </summary>
        private static object GetWebServiceInstance(string url)
        {

            try
            {
                var webClient = new WebClient();
                var stream = webClient.OpenRead(url + "?wsdl");
                
                var description = ServiceDescription.Read(stream);
                stream.Close();

                var importer = new ServiceDescriptionImporter();
                // Soap12 makes the importer generate the client for the SOAP 1.2 binding of the
                // description.
                importer.ProtocolName = "Soap12";
                importer.AddServiceDescription(description, null, null);
                importer.Style = ServiceDescriptionImportStyle.Client;
                // Generated data classes expose properties rather than public fields, which
                // ConvertToDataTable depends on because it builds its columns and rows from
                // GetProperties.
                importer.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;
                var codeNamespace = new CodeNamespace();
                
                var compileUnit = new CodeCompileUnit();
                compileUnit.Namespaces.Add(codeNamespace);
                
                // Import writes the proxy and data classes into the unnamed namespace, so they end
                // up in the global namespace of the compiled assembly.
                ServiceDescriptionImportWarnings warnings = importer.Import(codeNamespace, compileUnit);

                // Any import warning means no assembly is compiled and the method throws.
                if (warnings == 0)
                {
                    var provider = CodeDomProvider.CreateProvider("CSharp");
                    string[] assemblyReferences = new string[] { @"System.Web.Services.dll", @"System.Xml.dll" };
                    var compilerParameters = new CompilerParameters(assemblyReferences);
                    var results = provider.CompileAssemblyFromDom(compilerParameters, compileUnit);

                    foreach (CompilerError item in results.Errors)
                    {
                        if (!item.IsWarning) throw new InvalidOperationException(item.ErrorText);
                    }


                    Type[] types = results.CompiledAssembly.GetTypes();
                    // Only a class whose direct base is SoapHttpClientProtocol matches, and the
                    // first one in GetTypes order wins if the description has several services.
                    Type service = types.Where(o => o.BaseType == typeof(SoapHttpClientProtocol)).FirstOrDefault();

                    if (service == null)
                        throw new InvalidOperationException("No SOAP client class in the service description at " + url);

                    // The simple name works for CreateInstance because the generated types have no
                    // namespace.
                    return results.CompiledAssembly.CreateInstance(service.Name);
                }
                throw new InvalidOperationException("The service description at " + url + " gave import warnings: " + warnings);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetResult(string url, string methodName, object[] methodParameterValues)
        {

            try
            {
                object instance = GetWebServiceInstance(url);
                Type type = instance.GetType();

                // GetMethod by name throws AmbiguousMatchException if the proxy has overloads of
                // that name.
                MethodInfo method = type.GetMethod(methodName);
                if (method == null) throw new MissingMethodException(type.Name, methodName);
                ParameterInfo[] parameters = method.GetParameters();
                // methodParameterValues needs one entry per parameter, in order; a shorter array
                // throws IndexOutOfRangeException and extra entries are ignored.
                object[] convertedParameterValues = new object[parameters.Length];

                for (int i = 0; i < parameters.Length; i++)
                {
                    // Ref and out parameters have a by-reference type that Convert.ChangeType
                    // cannot target, so the element type is used; for example the string "5" for
                    // an int parameter becomes the int 5. A null value for a value-type parameter
                    // makes ChangeType throw.
                    if (parameters[i].ParameterType.IsByRef || parameters[i].IsOut)
                        convertedParameterValues[i] = Convert.ChangeType(methodParameterValues[i], parameters[i].ParameterType.GetElementType());
                    else
                        convertedParameterValues[i] = Convert.ChangeType(methodParameterValues[i], parameters[i].ParameterType);
                }

                // Values written to ref or out parameters land in convertedParameterValues, not in
                // the caller's array.
                object resultData = type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, instance, convertedParameterValues);

                return ConvertToDataTable(resultData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the proxy's web operations: generated operation methods carry
        /// SoapDocumentMethodAttribute while methods inherited from the protocol base classes do
        /// not, and RPC-style operations marked with SoapRpcMethodAttribute are left out.
        /// </summary>
        public static MethodInfo[] GetMethods(string url)
        {
            try
            {
                object instance = GetWebServiceInstance(url);
                Type type = instance.GetType();

                MethodInfo[] methods = type.GetMethods();
                return methods.Where(o => o.GetCustomAttributes(true).OfType<SoapDocumentMethodAttribute>().Any()).ToArray();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts a value of array or structure to a data table.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>A data table that represents the specified value.</returns>
        public static DataTable ConvertToDataTable(object value)
        {
            DataTable dtAllCols = new DataTable();
            // A void operation or a null result gives an empty table.
            if (value == null)
                return dtAllCols;
            Type valueType = value.GetType();
            dtAllCols.TableName = valueType.Name;


            #region Result is value type or string
            // Any struct, not only primitives, becomes one column of its own type holding the
            // single value.
            if (valueType.IsValueType || valueType == typeof(string))
            {
                dtAllCols.Columns.Add("Value", valueType);
                dtAllCols.Rows.Add(value);

                return dtAllCols;
            }
            #endregion

            #region Result is array
            else if (valueType.IsArray)
            {
                Array arrResultItems = (value as Array);
                Type elementType = valueType.GetElementType();

                #region Single dimension array
                // A rectangular array such as int[2,3] also takes this branch because its element
                // type is not an array, and foreach flattens it into six rows.
                if (!elementType.IsArray)
                {

                    #region elementType is value type or string
                    if (elementType.IsValueType || elementType == typeof(string))
                    {
                        dtAllCols.Columns.Add("Value", elementType);

                        foreach (object currElementItem in arrResultItems)
                        {
                            dtAllCols.Rows.Add(currElementItem);
                        }
                    }
                    #endregion

                    #region elementType is class
                    else
                    {
                        PropertyInfo[] properties = elementType.GetProperties();

                        foreach (PropertyInfo propertyInfo in properties)
                        {
                            Type type = propertyInfo.PropertyType;
                            // DataColumn does not accept Nullable<T> as a column type, so int?
                            // becomes int and missing values are stored as DBNull below.
                            type = Nullable.GetUnderlyingType(type) ?? type;
                            dtAllCols.Columns.Add(propertyInfo.Name, type);
                        }

                        for (int i = 0; i < arrResultItems.Length; i++)
                        {
                            object currElementItem = arrResultItems.GetValue(i);
                            DataRow row = dtAllCols.NewRow();

                            foreach (PropertyInfo propertyInfo in properties)
                            {
                                row[propertyInfo.Name] = propertyInfo.GetValue(currElementItem, null) ?? DBNull.Value;
                            }
                            dtAllCols.Rows.Add(row);
                        }
                    }
                    #endregion
                }
                #endregion

                #region Jagged array (int[][], decimal[][])
                else // (int[][], decimal[][])
                {
                    Type innerElementType = elementType.GetElementType();

                    if (innerElementType.IsValueType || innerElementType == typeof(string))
                    {
                        // One column for each position of the longest inner array

                        int maxInnerLength = (value as object[])
                            .Select(o => (o as Array).GetLength(0))
                            .DefaultIfEmpty()
                            .Max();

                        // Columns are numbered from 1: for {{1,2},{3,4,5}} the longest inner array
                        // has 3 items, giving Value1 to Value3, and the first row leaves Value3
                        // empty.
                        for (int i = 1; i < maxInnerLength + 1; i++)
                            dtAllCols.Columns.Add("Value" + i, innerElementType);

                        foreach (object currElement in arrResultItems)
                        {
                            List<object> rowArray = new List<object>();

                            Array innerArray = currElement as Array;

                            foreach (object item in innerArray)
                            {
                                rowArray.Add(item);
                            }

                            dtAllCols.Rows.Add(rowArray.ToArray());
                        }
                    }
                    else
                    {
                        // Jagged arrays of class elements give null instead of a table, so callers
                        // must handle a null result.
                        return null;
                    }
                }
                #endregion
            }
            #endregion

            // A single class instance that is not an array reaches here as a named table with no
            // columns or rows.
            return dtAllCols;
        }

    }
}
