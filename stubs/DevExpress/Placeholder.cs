namespace DevExpress { internal class Placeholder { } }
