namespace Minovel {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class konyvelesBizonylatKontirozasPartneradatCim {
        
        private object orszagField;
        
        private object telepulesField;
        
        private object irszamField;
        
        private object kozternevField;
        
        private object kozterjellField;
        
        private object hazszamField;
        
        private object epuletField;
        
        private object lepcsohazField;
        
        private object emeletField;
        
        private object ajtoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object orszag {
            get {
                return this.orszagField;
            }
            set {
                this.orszagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object telepules {
            get {
                return this.telepulesField;
            }
            set {
                this.telepulesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object irszam {
            get {
                return this.irszamField;
            }
            set {
                this.irszamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object kozternev {
            get {
                return this.kozternevField;
            }
            set {
                this.kozternevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object kozterjell {
            get {
                return this.kozterjellField;
            }
            set {
                this.kozterjellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object hazszam {
            get {
                return this.hazszamField;
            }
            set {
                this.hazszamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object epulet {
            get {
                return this.epuletField;
            }
            set {
                this.epuletField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object lepcsohaz {
            get {
                return this.lepcsohazField;
            }
            set {
                this.lepcsohazField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object emelet {
            get {
                return this.emeletField;
            }
            set {
                this.emeletField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object ajto {
            get {
                return this.ajtoField;
            }
            set {
                this.ajtoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class konyvelesBizonylatKontirozasDevizaadat {
        
        private string bankkodField;
        
        private string banknevField;
        
        private string devizaField;
        
        private string arfolyamtipusField;
        
        private string arfolyamField;
        
        private string devizaertekField;
        
        private string devizanettoField;
        
        private string devizaafaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bankkod {
            get {
                return this.bankkodField;
            }
            set {
                this.bankkodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string banknev {
            get {
                return this.banknevField;
            }
            set {
                this.banknevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deviza {
            get {
                return this.devizaField;
            }
            set {
                this.devizaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arfolyamtipus {
            get {
                return this.arfolyamtipusField;
            }
            set {
                this.arfolyamtipusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arfolyam {
            get {
                return this.arfolyamField;
            }
            set {
                this.arfolyamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string devizaertek {
            get {
                return this.devizaertekField;
            }
            set {
                this.devizaertekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string devizanetto {
            get {
                return this.devizanettoField;
            }
            set {
                this.devizanettoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string devizaafa {
            get {
                return this.devizaafaField;
            }
            set {
                this.devizaafaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class konyvelesBizonylatKontirozasFelbontas {
        
        private string koltseghelyField;
        
        private string koltseghelynevField;
        
        private string koltsegviseloField;
        
        private string koltsegviselonevField;
        
        private string munkaszamField;
        
        private string munkaszamnevField;
        
        private string osszegField;
        
        private string osszeg_devizaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string koltseghely {
            get {
                return this.koltseghelyField;
            }
            set {
                this.koltseghelyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string koltseghelynev {
            get {
                return this.koltseghelynevField;
            }
            set {
                this.koltseghelynevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string koltsegviselo {
            get {
                return this.koltsegviseloField;
            }
            set {
                this.koltsegviseloField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string koltsegviselonev {
            get {
                return this.koltsegviselonevField;
            }
            set {
                this.koltsegviselonevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string munkaszam {
            get {
                return this.munkaszamField;
            }
            set {
                this.munkaszamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string munkaszamnev {
            get {
                return this.munkaszamnevField;
            }
            set {
                this.munkaszamnevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string osszeg {
            get {
                return this.osszegField;
            }
            set {
                this.osszegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string osszeg_deviza {
            get {
                return this.osszeg_devizaField;
            }
            set {
                this.osszeg_devizaField = value;
            }
        }
    }
}
