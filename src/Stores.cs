namespace Stores { }
