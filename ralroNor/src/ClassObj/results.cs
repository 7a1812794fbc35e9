namespace ralroNor.ClassObj {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class results {
        
        private string formatted_addressField;
        
        private _geometry geometryField;
        
        private string[] typesField;
        
        private _address_component[] address_componentsField;
        
        /// <remarks/>
        public string formatted_address {
            get {
                return this.formatted_addressField;
            }
            set {
                this.formatted_addressField = value;
            }
        }
        
        /// <remarks/>
        public _geometry geometry {
            get {
                return this.geometryField;
            }
            set {
                this.geometryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("type", IsNullable=false)]
        public string[] types {
            get {
                return this.typesField;
            }
            set {
                this.typesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("address_component")]
        public _address_component[] address_components {
            get {
                return this.address_componentsField;
            }
            set {
                this.address_componentsField = value;
            }
        }
    }
}
