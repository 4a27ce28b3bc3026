namespace NGUIPlaceholder { }
