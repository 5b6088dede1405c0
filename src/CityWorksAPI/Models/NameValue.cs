namespace CityWorksAPI.Models
{
    /// <summary>
    /// One name and value pair of a request's JSON data.
    /// </summary>
    public class NameValue
    {
        public NameValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }
}
